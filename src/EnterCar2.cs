/*
 * Puts the player into the vehicle that carries carenter3. It sets carenter3.REHide, writes 4 to
 * vehicletaken, hides dummyP and Pbtn, shows dummyPlayer, makes the Rigidbody non-kinematic and
 * parents and hides the player. It then swaps cameras and turns on the vehicle controller and car
 * control images. ExitCar2 clears REHide, resets vehicletaken to 0 and hides dummyPlayer again.
 */
using UnityEngine;

public class EnterCar2 : MonoBehaviour {




	public GameObject vehicle;
	public GameObject Player;
	public GameObject PlayerBackup;


	public GameObject Pcam1;
	public GameObject carcam2;

	public GameObject Ccontrol;
	public GameObject Pcontrol;
	public GameObject joy;
	public GameObject dummyPlayer;
	public GameObject dummyP;
	public GameObject Pbtn;

	bool inVehicle;

	public GameObject EnterB;
	public GameObject ExitB;


	// Use this for initialization
	void Start () {


	}

	// Update is called once per frame
	void Update () {

	}


	public void CarEnter(){
		TimeController.vehicletaken = 4;
		carenter3.REHide = true;
		// dummyP and dummyPlayer flip opposite ways here; ExitCar2 turns dummyPlayer off but does
		// not touch dummyP.
		dummyP.SetActive (false);
		Pbtn.SetActive (false);

		dummyPlayer.SetActive (true);
		transform.GetComponent<MapMarker> ().isActive = false;
		ExitB.SetActive (true);
		EnterB.SetActive (false);
		PlayerBackup.SetActive (true);
		// A non-kinematic Rigidbody is required for physics to move the vehicle once
		// RCCCarControllerV2 is on.
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		// Because the player becomes a child before it is hidden, it is carried with the vehicle
		// and shows up at the vehicle's spot on exit.
		Player.transform.parent = vehicle.transform;
		vehicle.gameObject.GetComponent<carenter3> ().enabled = true;
		// CharterScript is switched off in the same step that carenter3 is switched on.
		vehicle.gameObject.GetComponent<CharterScript> ().enabled = false;

		Player.SetActive (false);
		inVehicle = true;
		Pcam1.SetActive (false);
		carcam2.SetActive (true);
		Pcontrol.SetActive (false);	
		vehicle.GetComponent<RCCCarControllerV2>().enabled=true;
		// Ccontrol must have six or more children; index 4 is never changed.
		Ccontrol.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().enabled = true;
		Ccontrol.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = true;
		Ccontrol.transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().enabled = true;
		Ccontrol.transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().enabled = true;
		Ccontrol.transform.GetChild(5).GetComponent<UnityEngine.UI.Image>().enabled = true;
		joy.SetActive (false);

	}




}
