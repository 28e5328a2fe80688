/*
 * Plays a scripted scene when the level starts: G1 punches, G2 idles, the boy reacts and the
 * camera is sent SetTar2. lvlstart then steps through waits of 1.3, 1, 3, 1 and 2 seconds, 8.3 in
 * all. During it the man runs, the boy dies and the attackers move off. At the end the camera gets
 * SetTar, MD is shown and all four characters are deactivated. SendMessageUpwards calls the named
 * method on cam and on each of its parents.
 */
using UnityEngine;
using System.Collections;

public class gamePlay5 : MonoBehaviour {
	public GameObject G1;
	public GameObject G2;
	public GameObject boy;
	public GameObject man;
	public GameObject MD;
	public GameObject cam;
	public AudioClip reactsound;
	
	// Use this for initialization
	void Start () 
	{
	
		G1.GetComponent<Animator> ().Play ("punch");
		G2.GetComponent<Animation> ().Play ("boxidle");
		cam.gameObject.SendMessageUpwards ("SetTar2");
		G1.GetComponent<AudioSource> ().Play ();
		boy.GetComponent<AudioSource>().PlayOneShot(reactsound);
		boy.GetComponent<Animation> ().Play ("react");
		StartCoroutine ("lvlstart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator lvlstart(){
		
		yield return new WaitForSeconds(1.3f);
		boy.GetComponent<AudioSource>().PlayOneShot(reactsound);
		man.GetComponent<CharterScript>().enabled = true;
		man.GetComponent<Animation> ().Play ("run");
		yield return new WaitForSeconds(1f);
		boy.GetComponent<AudioSource>().PlayOneShot(reactsound);
		yield return new WaitForSeconds(3f);
		// G2's audio turns on while the boy's and G1's turn off, at the moment the boy's death
		// animation starts.
		G2.GetComponent<AudioSource> ().enabled = true;
		boy.GetComponent<Animation> ().Play ("death");
		boy.GetComponent<AudioSource> ().enabled = false;
		G1.GetComponent<AudioSource> ().enabled = false;
		yield return new WaitForSeconds(1f);
		G1.GetComponent<CharterScript>().enabled = true;
		G2.GetComponent<CharterScript>().enabled = true;
		G1.GetComponent<Animator> ().Play ("run");
		G2.GetComponent<Animation> ().Play ("boxwalk");
		
		yield return new WaitForSeconds(2f);
		cam.gameObject.SendMessageUpwards ("SetTar");
		MD.SetActive (true);
		G1.SetActive(false);
		G2.SetActive(false);
		man.SetActive (false);
		boy.SetActive (false);
	}
}
