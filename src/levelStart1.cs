/*
 * Holds two scene object references and runs no logic of its own.
 */
using UnityEngine;

public class levelStart1 : MonoBehaviour {
	

	public GameObject police1;
	public GameObject fakerebots;


	// Use this for initialization
	void Start () {
		


	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
