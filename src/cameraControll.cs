/*
 * The delayTime coroutine waits three seconds, disables the CharterScript on targetObject, then
 * waits two more seconds before ending.
 */
using UnityEngine;
using System.Collections;

public class cameraControll : MonoBehaviour {

	
	public GameObject targetObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator delayTime()
	{
		yield return new WaitForSeconds(3);
		targetObject.GetComponent<CharterScript>().enabled = false;
		yield return new WaitForSeconds(2);
	}
}
