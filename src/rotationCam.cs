/*
 * Spins this object about its Y axis at speed degrees per second.
 */
using UnityEngine;

public class rotationCam : MonoBehaviour {

	public float speed;
	void Start () {
	
    }
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, speed*Time.deltaTime, 0);
	}
}
