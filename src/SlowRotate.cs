/*
 * Spins the object about its local z axis at a rate fixed once at start.
 */
using UnityEngine;

public class SlowRotate: MonoBehaviour
{
	public float rotateSpeed;
	// Use this for initialization
	void Start ()
	{
		// This overwrites any Inspector value with a random rate from -60 to 60 degrees per
		// second; the sign sets the direction.
		rotateSpeed  =Random.Range(-60f,60f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(new Vector3(0,0,rotateSpeed)*Time.deltaTime);
	}
}
