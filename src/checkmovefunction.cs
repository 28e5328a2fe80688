/*
 * Computes, each frame, the distance speed2 covers in that frame; for example, 6 units per second
 * at 60 frames per second gives 0.1.
 */
using UnityEngine;

public class checkmovefunction : MonoBehaviour {
	public GameObject cube1;
	public GameObject cube2;
	public float speed2 = 6.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float stepSpeed2 = speed2 * Time.deltaTime;
	}
}
