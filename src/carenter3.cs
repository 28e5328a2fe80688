/*
 * Handles collisions between this vehicle and tagged characters in the same way as carenter1, with
 * its own static RHide flag. Walkers play "death" and guards play "death2"; in both cases the car
 * control images and the Exit object are hidden, the rigidbody goes kinematic and the level fails
 * 3 s later. Traffic hits only disable the other object's CharterScript. A trigger shows the Enter
 * prompt while the player is near.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class carenter3 : MonoBehaviour 
{
	
	public GameObject vehicle;
	public GameObject Player;
	bool inVehicle;
	public GameObject Enter;
	public GameObject Exit;
	/// <summary>
	/// Static so other scripts can tell when the player stands in this vehicle's trigger.
	/// </summary>
	public  static bool RHide = false;
	public static bool REHide;
	/// <summary>
	/// Reset in Start; not changed elsewhere in this class.
	/// </summary>
	public static bool die3;
	
	
	public GameObject mainCamera2;
	public GameObject Ccontrol;

	void Start () 
	{
		die3 = false;
	}
	void Update () {
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "walkers")
		{
			
			
			other.gameObject.GetComponent<AudioSource>().enabled = true;
			// This calls SetTar3 on mainCamera2 and its parents.
			mainCamera2.SendMessageUpwards("SetTar3");
			other.gameObject.GetComponent<Animation>().Play("death");
			// Children 0–3 and 5 of the control object lose their images, removing the visible
			// driving controls.
			Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
			Exit.SetActive(false);
			// Kinematic rigidbody freezes the vehicle in place after the hit.
			transform.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			// Disabling CharterScript stops the walker's own logic so "death" is not interrupted.
			other.gameObject.GetComponent<CharterScript>().enabled=false;
			StartCoroutine("lvlfail");
			
			
		}
		
		
		if (other.gameObject.tag == "walkers2")
		{
			
			
			other.gameObject.GetComponent<AudioSource>().enabled = true;
			mainCamera2.SendMessageUpwards("SetTar3");
			other.gameObject.GetComponent<Animation>().Play("death");
			Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
			Exit.SetActive(false);
			transform.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			other.gameObject.GetComponent<CharterScript>().enabled=false;
			StartCoroutine("lvlfail");
		}
		
		
		
		
		
		
		// Guards play "death2" and keep their CharterScript running.
		if (other.gameObject.tag == "gard")
		{
			
			
			other.gameObject.GetComponent<AudioSource>().enabled = true;
			mainCamera2.SendMessageUpwards("SetTar3");
			other.gameObject.GetComponent<Animation>().Play("death2");
			Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
			Exit.SetActive(false);
			
			transform.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			// Every matching hit starts a separate lvlfail.
			StartCoroutine("lvlfail");
		}
		
		// Only the other car's CharterScript is stopped; there is no failure and no UI change.
		if (other.gameObject.tag == "traffic")
		{
			other.gameObject.GetComponent<CharterScript>().enabled=false;
		}
	}
	void OnTriggerStay (Collider other)
	{
		// The prompt and RHide are set on every step the player stays inside, and cleared in
		// OnTriggerExit.
		if(other.gameObject.tag == "Player" && !inVehicle)
		{
			Enter.SetActive(true);
			RHide = true;
			
		}
		
		
	}    
	
	void OnTriggerExit (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Enter.SetActive(false);
			RHide = false;
			
		}
	}
	
	/// <summary>
	/// The 3 s wait runs in scaled time before time is frozen; the failed dialog then opens with
	/// timeScale at 0.
	/// </summary>
	IEnumerator lvlfail()
	{
		yield return new WaitForSeconds (3);
		Time.timeScale =0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
	
	
}
