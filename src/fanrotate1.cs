using UnityEngine;

public class fanrotate1 : MonoBehaviour {
	private float spinspeed = 1500;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(spinspeed*Time.deltaTime,0 ,0);
		
	}
}
