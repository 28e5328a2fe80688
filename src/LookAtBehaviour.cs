/*
 * Each frame turns this object to face Target, doing nothing while Target is null.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Target != null) {
			transform.LookAt (Target);		
		}
	}
}
