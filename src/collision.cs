/*
 * Logs a message when an object named Cube22 enters this object's trigger, or when this object's
 * CharacterController hits a collider tagged carcollide while moving.
 */
using UnityEngine;

public class collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Cube22")
		{
			print("sssssssssssssssssssssssssssssss");
		}
	}
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(hit.collider.tag == "carcollide")
		{
			print("sssssssssssssssssssssssssssssss");
		}
	}
}
