/*
 * Each frame turns this object to face arrowTarget.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject arrowTarget;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		transform.LookAt (arrowTarget.transform);
	}
}
