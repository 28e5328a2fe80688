/*
 * Plays a timed intro cutscene of about thirty seconds, then hands control to the player. The
 * coroutine animates a gangster, switches the camera scripts, snaps the camera to a second pose
 * and reveals the hero. It then shows the controls, hides the cutscene actors and enables the
 * first enemy. Once the shared cameramove flag is set, Update slides the camera cube and clone
 * toward heroCube3.
 */
using UnityEngine;
using System.Collections;

public class levlstart : MonoBehaviour {
	

	public GameObject mainCamera1;
	public GameObject mainCamera2;
	public GameObject hero;
	public GameObject joystick;
	public GameObject punchbtn;
	public GameObject kickbtn;
	public GameObject cameraCube;
	public GameObject cameracube2;
	public GameObject heroCube3;
	public GameObject Gangster1;
	public GameObject InnocentMurga;
	public GameObject innocentmurga2;
	public GameObject fake5;
	public GameObject fake6;
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject clone;
	public GameObject chunks;
	private float step;
	private float speed = 10;

	/// <summary>
	/// Static and private, so it is shared by every instance and is set only in this class; nothing
	/// here sets it back to false after the cutscene.
	/// </summary>
	private static bool cameramove = false;


	// Use this for initialization
	void Start () {


		cameramove = false;
		// Started by name, so StopCoroutine("lvlstart") can stop it.
		StartCoroutine ("lvlstart");



	}
	
	// Update is called once per frame
	void Update () {




		// At speed 10 and 60 fps the step is about 0.167 units per frame. MoveTowards never
		// overshoots, so both objects settle exactly on heroCube3.
		var step = speed  * Time.deltaTime;
		if (cameramove == true) {

			clone.transform.position = Vector3.MoveTowards (clone.transform.position, heroCube3.transform.position, step);
			cameraCube.transform.position = Vector3.MoveTowards (cameraCube.transform.position, heroCube3.transform.position, step);
		
		}

	}

	IEnumerator lvlstart(){

		yield return new WaitForSeconds(2);
		Gangster1.gameObject.GetComponent<Animation> ().enabled = true;
		Gangster1.GetComponent<Animation> ().CrossFade ("attack2");
		yield return new WaitForSeconds(3);
		// From here on, chartercam drives the camera in place of rotationCam.
		cameraCube.gameObject.GetComponent<rotationCam> ().enabled = false;
		cameraCube.gameObject.GetComponent<chartercam> ().enabled = true;
		yield return new WaitForSeconds(10);
		cameraCube.transform.position = cameracube2.transform.position;
		cameraCube.transform.rotation = cameracube2.transform.rotation;
		cameraCube.gameObject.GetComponent<rotationCam> ().enabled = false;
		cameramove = true;
		hero.SetActive (true);
		yield return new WaitForSeconds(10);
		print ("camON");
		cameraCube.gameObject.GetComponent<rotationCam> ().enabled = true;

		yield return new WaitForSeconds(5);

		// Calls f_herostart on the components of mainCamera2 and of its parents.
		mainCamera2.SendMessageUpwards("f_herostart");
		hero.gameObject.GetComponent<RadarSystem> ().enabled = true;
		joystick.SetActive (true);
		punchbtn.SetActive (true);
		kickbtn.SetActive (true);
		Gangster1.SetActive (false);
		InnocentMurga.SetActive (false);
		innocentmurga2.SetActive (false);
		fake5.SetActive (false);
		fake6.SetActive (false);
		Enemy1.SetActive (true);


	

	}


}
