/*
 * Logs a message when this object's CharacterController, while moving, touches a collider tagged
 * enemy.
 */
using UnityEngine;

public class attack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
	if(hit.collider.tag == "enemy")
	{print("enemy ganjaa");
	
	}
	}
}
