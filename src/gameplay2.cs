/*
 * Plays an opening scene: G1 and G2 punch, the guard reacts and the camera is sent SetTar2.
 * lvlstart then steps through waits of 1, 2, 2, 1 and 2 seconds, 8 in all. During it the girl
 * runs, the guard dies and both attackers run. At the end the camera gets SetTar, MD appears and
 * all four characters are deactivated. SendMessageUpwards reaches cam and its parent objects.
 */
using UnityEngine;
using System.Collections;


public class gameplay2 : MonoBehaviour {
	public GameObject G1;
	public GameObject G2;
	public GameObject gard;
	public GameObject girl;
	public GameObject MD;
	public GameObject cam;
	public AudioClip reactsound;
	public AudioClip punchsound;

	// Use this for initialization
	void Start () 
	{
	
		G1.GetComponent<AudioSource> ().Play ();
		G1.GetComponent<Animator> ().Play ("punch");
		G2.GetComponent<Animator> ().Play ("punch");
		cam.gameObject.SendMessageUpwards ("SetTar2");
		gard.GetComponent<AudioSource>().PlayOneShot(reactsound);
		gard.GetComponent<Animation> ().Play ("react");
		StartCoroutine ("lvlstart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator lvlstart(){
		
		yield return new WaitForSeconds(1f);
		gard.GetComponent<AudioSource>().PlayOneShot(reactsound);
		girl.GetComponent<CharterScript>().enabled = true;
		girl.GetComponent<Animation> ().Play ("run");
		yield return new WaitForSeconds(2f);
		gard.GetComponent<AudioSource>().PlayOneShot(reactsound);
		yield return new WaitForSeconds(2f);
		// G2's audio turns on while the guard's and G1's turn off, at the moment the guard's
		// death2 animation starts.
		G2.GetComponent<AudioSource> ().enabled = true;
		gard.GetComponent<Animation> ().Play ("death2");
		gard.GetComponent<AudioSource> ().enabled = false;
		G1.GetComponent<AudioSource> ().enabled = false;
		yield return new WaitForSeconds(1f);
		// CharterScript is turned on for both attackers in the same step as their run animations.
		G1.GetComponent<CharterScript> ().enabled = true;
		G2.GetComponent<CharterScript> ().enabled = true;
		G1.GetComponent<Animator> ().Play ("run");
		G2.GetComponent<Animator> ().Play ("run");
		yield return new WaitForSeconds(2f);
		cam.gameObject.SendMessageUpwards ("SetTar");
		MD.SetActive (true);
		G1.SetActive(false);
		G2.SetActive(false);
		girl.SetActive (false);
		gard.SetActive (false);
	}
}
