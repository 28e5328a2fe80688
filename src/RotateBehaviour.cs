/*
 * Spins this object by RotationAmount degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour {
	public Vector3 RotationAmount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
