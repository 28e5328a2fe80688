/*
 * Runs a level's camera intro: the camera cube snaps to cameracube2, then Update slides it toward
 * heroCube3 each frame. After the inspector-set delay, the hero's controls and radar come on and
 * the intro actors are hidden. The static cameramove flag links the coroutine to Update, and Start
 * resets it on every load.
 */
using UnityEngine;
using System.Collections;

public class lvlStartlvl2 : MonoBehaviour {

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



	/// <summary>
	/// Seconds the intro runs before control is handed to the player.
	/// </summary>
	public float time;
	public GameObject Enemy1;
	public GameObject Enemy2; 
	public GameObject Enemy3; 
	public GameObject Enemy4;
	public GameObject Enemy5; 
	public GameObject Enemy6;
	public GameObject Enemy7;

	private float step;
	/// <summary>
	/// Units per second. For example, at 10 and 60 fps the camera moves about 0.167 units per
	/// frame.
	/// </summary>
	public float speed = 10.0f;
	public GameObject particlesPos;
	public GameObject chunks2;
	public GameObject clone2;
	static bool particles;

	void Start() {

		cameramove = false;
		StartCoroutine( "lvlstart" );
		particles = false;
	}


	void Update () {

		float step = speed * Time.deltaTime;


		if (cameramove) {

			if(particles==false)
			{
				particles=true;
			}

			// MoveTowards never overshoots the target. When it reaches heroCube3, the cube keeps
			// following it each frame for as long as cameramove stays true.
			cameraCube.transform.position = Vector3.MoveTowards (cameraCube.transform.position, heroCube3.transform.position, step);

		}

	}
	
	IEnumerator lvlstart() {
		
		
		// A zero-second WaitForSeconds still waits for a later frame, so each of these yields
		// defers what follows.
		yield return new WaitForSeconds(0.0f);
		
		yield return new WaitForSeconds(0.0f);
		cameraCube.transform.position=cameracube2.transform.position;
		cameraCube.transform.rotation=cameracube2.transform.rotation;
		// rotationCam is turned off so it does not fight the scripted position and rotation.
		cameraCube.gameObject.GetComponent<rotationCam>().enabled=false;
		cameramove=true;

		hero.SetActive (true);



		yield return new WaitForSeconds(0.0f);
		print ("camON");
		

		yield return new WaitForSeconds (time);

		// Sends f_herostart to mainCamera2 and its ancestors. By default, Unity logs an error when
		// no receiver exists.
		mainCamera2.SendMessageUpwards ("f_herostart");
		hero.gameObject.GetComponent<RadarSystem> ().enabled = true;
		joystick.SetActive (true);

		punchbtn.SetActive (true);
		kickbtn.SetActive (true);

		Gangster1.SetActive (false);

		InnocentMurga.SetActive (false);
		innocentmurga2.SetActive (false);
		fake5.SetActive (false);
		fake6.SetActive (false);


		// Scene indices 7, 12 and 17 skip activating Enemy1. Every other scene activates it.
		if (Application.loadedLevel == 7 || Application.loadedLevel == 12 || Application.loadedLevel == 17) {

		} else {
			Enemy1.SetActive (true);

		}


	}
	/// <summary>
	/// Static, so one value is shared across instances and persists across scene loads until Start
	/// resets it.
	/// </summary>
	public static bool cameramove=false;
}
