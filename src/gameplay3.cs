/*
 * Plays an opening scene. After 3 seconds, the jeep's CharterScript stops and its audio turns on,
 * the pizza car is swapped for its dummy, and G1 and the guard start moving. After 2 more seconds,
 * the camera gets SetTar, MD appears, and G1 and the guard are hidden.
 */
using UnityEngine;
using System.Collections;

public class gameplay3 : MonoBehaviour {
	public GameObject G1;
	public GameObject jeep;
	public GameObject gard;
	public GameObject pizacar;
	public GameObject dummypizacar;
	public GameObject MD;
	public GameObject cam;

	// Use this for initialization
	void Start () 
	{
		cam.gameObject.SendMessageUpwards ("SetTar2");
		
		StartCoroutine ("lvlstart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator lvlstart(){
		
		yield return new WaitForSeconds(3f);
		jeep.GetComponent<CharterScript>().enabled = false;
		jeep.GetComponent<AudioSource>().enabled = true;
		pizacar.SetActive(false);
		dummypizacar.SetActive(true);
		G1.SetActive(true);
		G1.GetComponent<CharterScript>().enabled = true;
		G1.GetComponent<Animator>().Play("run");
		gard.GetComponent<CharterScript>().enabled = true;
		gard.GetComponent<Animation>().Play("Move_Walk225");
		yield return new WaitForSeconds(2f);
		cam.gameObject.SendMessageUpwards ("SetTar");
		MD.SetActive (true);
		G1.SetActive(false);
		gard.SetActive (false);
	}
}
