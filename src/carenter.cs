/*
 * Lets the player enter a vehicle by pressing E while inside this trigger and leave with F. Each
 * switch swaps the player and car cameras, the control objects and the joystick. inVehicle guards
 * both directions.
 */
using UnityEngine;

public class carenter : MonoBehaviour 
{ 


	public GameObject vehicle;
	public GameObject Player;
	public GameObject PlayerBackup;
	public GameObject Pcam1;
	public GameObject carcam2;
	public GameObject Ccontrol;
	public GameObject Pcontrol; 
	public GameObject joy;
	bool inVehicle;
	public GameObject Enter;
	
	
	


	/// <summary>
	/// The backup player and the Enter prompt start hidden, and each switch keeps the backup
	/// hidden.
	/// </summary>
	void Start () 
	{
		PlayerBackup.SetActive (false);
		Enter.SetActive (false);
	}
	
	void OnTriggerStay (Collider other)
	{
		// The prompt is shown on every physics step the player stays inside, and OnTriggerExit
		// hides it.
		if(other.gameObject.tag == "Player" && !inVehicle)
		{
			Enter.SetActive(true);	
		}

		if(other.gameObject.tag == "Player" && !inVehicle && Input.GetKey(KeyCode.E))
		{

			Enter.SetActive(false);	
			PlayerBackup.SetActive (false);
			// The player is parented to the vehicle before being deactivated, so its stored
			// position follows the car until exit.
			Player.transform.parent = vehicle.transform;
			Player.SetActive(false);
			inVehicle = true;

			Pcam1.SetActive(false);
			carcam2.SetActive(true);
			Pcontrol.SetActive(false);
			Ccontrol.SetActive(true);
			joy.SetActive(false);
		}
		
	}         
	
	void OnTriggerExit (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Enter.SetActive(false);	
		}
	}


	void Update () 
	{
		// The F key is checked every frame rather than by trigger, so the player can leave
		// anywhere; unparenting drops them at the vehicle's current spot.
		if(inVehicle==true && Input.GetKey(KeyCode.F))
		{
			Player.SetActive(true);
			Player.transform.parent = null;
			PlayerBackup.SetActive (false);
			inVehicle = false;
			
			Pcam1.SetActive(true);
			carcam2.SetActive(false);
			Pcontrol.SetActive(true);
			Ccontrol.SetActive(false);
			joy.SetActive(true);
		}
	}

}
