/*
 * Each frame turns this object toward the rendering camera. It uses its own height, so it only
 * turns about the vertical axis.
 */
using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (Camera.current == null) {
			return;
		}
		transform.LookAt (new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z) );
	}
}
