using UnityEngine;

public class fanrotate : MonoBehaviour {
	private float spinspeed = 1500;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0,spinspeed*Time.deltaTime,0);
	}
}
