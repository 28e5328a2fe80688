/*
 * Takes the player out of the carenter4 vehicle, pairing with EnterCar3. It restores the P and K
 * buttons, writes 0 to vehicletaken, clears carenter4.EHide and hides dummyPlayer. It re-activates
 * the map marker and disables the vehicle controller and carenter4. Finally it restores the
 * player, the foot camera and joystick, and hides the car controls.
 */
using UnityEngine;

public class ExitCar3 : MonoBehaviour
{



	public GameObject vehicle;
	public GameObject Player;
	public GameObject PlayerBackup;


	public GameObject Pcam1;
	public GameObject carcam2;

	public GameObject Ccontrol;
	public GameObject Pcontrol;
	public GameObject joy;
	public GameObject dummyPlayer;
	public GameObject P1btn;
	public GameObject P2btn;
	public GameObject K1btn;
	public GameObject K2btn;

	bool inVehicle;

	public GameObject EnterB;
	public GameObject ExitB;


	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		
	}


	public void CarExit ()
	{
		P1btn.SetActive (true);
		P2btn.SetActive (true);
		K1btn.SetActive (true);
		K2btn.SetActive (true);
		TimeController.vehicletaken = 0;
		// EnterCar3 set this flag true; it is false again from here on.
		carenter4.EHide = false;
		dummyPlayer.SetActive (false);
		transform.GetComponent<MapMarker> ().isActive = true;
		vehicle.GetComponent<RCCCarControllerV2> ().enabled = false;
		// carenter4 is disabled while CharterScript stays off, matching nothing EnterCar3
		// re-enables.
		vehicle.gameObject.GetComponent<carenter4> ().enabled = false;
		vehicle.GetComponent<RCCCarControllerV2> ().enabled = false;
		ExitB.SetActive (false);
		// The player is shown first and then detached; the parent setter keeps its world position,
		// so it stands at the vehicle.
		Player.SetActive (true);
		Player.transform.parent = null;
		PlayerBackup.SetActive (false);
		inVehicle = false;
		Pcam1.SetActive (true);
		carcam2.SetActive (false);
		Pcontrol.SetActive (true);	
		// Ccontrol needs at least six children; the same five indices enabled on entry are turned
		// off.
		Ccontrol.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().enabled = false;
		Ccontrol.transform.GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = false;
		Ccontrol.transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = false;
		Ccontrol.transform.GetChild (3).GetComponent<UnityEngine.UI.Image> ().enabled = false;
		Ccontrol.transform.GetChild (5).GetComponent<UnityEngine.UI.Image> ().enabled = false;
		joy.SetActive (true);


	}




}
