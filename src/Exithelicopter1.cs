/*
 * Takes the player out of a helicopter when heliExit is called. It stops the helicopter's
 * AudioSource, restores the P and K buttons, clears carenter2.WEHide and resets vehicletaken to 0.
 * It shows the map marker, player, foot camera and walking controls, stops both rotor scripts, and
 * turns off the helicopter joysticks before showing the foot joystick.
 */
using UnityEngine;

public class Exithelicopter1 : MonoBehaviour {




	public GameObject heli;
	public GameObject Player;
	public GameObject PlayerBackup;


	public GameObject Pcam1;
	public GameObject helicam2;

	public GameObject helijoy;
	public GameObject helijoy2;
	public GameObject Pcontrol;
	public GameObject joy;
	public GameObject P1btn;
	public GameObject P2btn;
	public GameObject K1btn;
	public GameObject K2btn;
	bool inVehicle;

	public GameObject EnterB;
	public GameObject ExitB;
	public GameObject fan1;
	public GameObject fan2;
	
	// Use this for initialization
	void Start () {


	}

	// Update is called once per frame
	void Update () {

	}


	public void heliExit(){
		// The helicopter GameObject needs an AudioSource, or GetComponent returns null and this
		// first step throws before anything else runs.
		heli.GetComponent<AudioSource> ().Stop();

		P1btn.SetActive (true);
		P2btn.SetActive (true);
		K1btn.SetActive (true);
		K2btn.SetActive (true);
		// This is the same static flag that EnterCar1 sets and ExitCar1 clears.
		carenter2.WEHide=false;
		TimeController.vehicletaken = 0;
		transform.GetComponent<MapMarker> ().isActive = true;
		ExitB.SetActive (false);
		Player.SetActive (true);
		// Unparenting after activation keeps world position, so the player appears where the
		// helicopter is.
		Player.transform.parent = null;
		PlayerBackup.SetActive (false);
		inVehicle = false;
		Pcam1.SetActive (true);
		helicam2.SetActive (false);
		Pcontrol.SetActive (true);	
	
		// fan1 and fan2 use separate rotate components, and each must be present on its object.
		fan1.GetComponent<fanrotate> ().enabled=false;
		fan2.GetComponent<fanrotate1> ().enabled=false;
		helijoy.SetActive (false);
		// helijoy is deactivated, but helijoy2 stays active and only its EasyJoystick component is
		// disabled.
		helijoy2.GetComponent<EasyJoystick> ().enabled=false;
		joy.SetActive (true);


	}




}
