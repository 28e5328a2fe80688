/*
 * An empty behaviour whose Start and Update hooks contain no code.
 */
using UnityEngine;

public class CollisionDetecterController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
