/*
 * Checks hero health every frame and drives the health bar from lifecount. The level fails in
 * three cases, each with its own coroutine: lifecount drops below zero, the citizens counter
 * reaches zero, or the traffic counter reaches zero. Each coroutine hides the controls, waits
 * three seconds, opens the failed dialog from GameDialogs and then freezes the game. Only the first
 * coroutine to start runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class herohealth : MonoBehaviour {

	public GameObject life1;
	public GameObject life2;
	public GameObject life3;
	public GameObject life4;
	public GameObject life5;
	public GameObject life6;
	public GameObject life7;
	public GameObject bloodparticles;
	public GameObject bloodclone;
	public GameObject superman;
	public GameObject buttons;
	public GameObject pausebtn;


	public GameObject carcontrols;
	public GameObject MainCamera;
	public GameObject joystick;
	public GameObject healthbar;
	
	public TextMesh killmessage;

	public Material theNewMaterial;
	/// <summary>
	/// Static, so it outlives scene reloads; Start resets it for each new run.
	/// </summary>
	public static bool lifeEnd=false;

	public float lifecount=1;
	/// <summary>
	/// Raised by the first failure coroutine, so the level fails once.
	/// </summary>
	bool failing;



	// Use this for initialization
	void Start () {
		lifecount = 1;
		lifeEnd = false;
	}
	
	// Update is called once per frame
	void Update () {

		// lifecount 0.4 fills 40% of the bar. Exactly 0 shows an empty bar but does not fail; only
		// a negative value fails the level.
		if (lifecount >= 0) {
			
			healthbar.GetComponent<Image>().fillAmount = lifecount;

		} else {
			

			lifeEnd = true;
			buttons.SetActive (false);
			joystick.SetActive (false);

			StartCoroutine (lvlfailed ());
		}


		if (CitizensController.citizenslife <= 0) {
			StartCoroutine (lvlfailed1 ());
		}

		if (TrafficController.trafficlife <= 0) {
			StartCoroutine (lvlfailed2 ());
		}

		
	}

	/// <summary>
	/// The first wait lets the current frame finish before the inputs are hidden.
	/// </summary>
	IEnumerator lvlfailed(){

		if (failing) yield break;
		failing = true;
		yield return new WaitForSeconds(0.01f);
		buttons.SetActive (false);
		joystick.SetActive (false);
		pausebtn.SetActive (false);
		carcontrols.SetActive (false);


		yield return new WaitForSeconds(3);
		transform.gameObject.GetComponent<GameDialogs>().Dia_Failed();
		// Setting timeScale to 0 also halts any pending WaitForSeconds, because those waits count
		// scaled time.
		Time.timeScale = 0;

	}

	IEnumerator lvlfailed1(){

		if (failing) yield break;
		failing = true;
		yield return new WaitForSeconds(0.01f);
		buttons.SetActive (false);
		joystick.SetActive (false);
		pausebtn.SetActive (false);
		carcontrols.SetActive (false);
		yield return new WaitForSeconds(3);
		killmessage.gameObject.SetActive(true);
		// The message is set only after the three-second wait, together with the dialog.
		killmessage.text = "You Shot on Citizen !";
		transform.gameObject.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;

	}



	IEnumerator lvlfailed2(){

		if (failing) yield break;
		failing = true;
		yield return new WaitForSeconds(0.01f);
		buttons.SetActive (false);
		joystick.SetActive (false);
		pausebtn.SetActive (false);
		carcontrols.SetActive (false);
		yield return new WaitForSeconds(3);
		killmessage.gameObject.SetActive(true);
		killmessage.text = "You Shot on Traffic !";
		transform.gameObject.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;

	}


}
