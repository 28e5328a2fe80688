/*
 * Handles a player vehicle. Hitting a tagged pedestrian or guard plays its death animation and
 * sends SetTar3 upward from mainCamera2. It also hides the driving controls, freezes the car and
 * starts lvlfail, which stops time and shows the failure dialog three seconds later. Hitting
 * traffic switches off that car's CharterScript. A trigger around the car shows the Enter prompt
 * while the player stands in it and mirrors that in the static Hide flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class carenter4 : MonoBehaviour
{
	public GameObject vehicle;
	public GameObject Player;
	bool inVehicle;
	public GameObject Enter;
	public GameObject Exit;
	public GameObject mainCamera2;
	public GameObject Ccontrol;
	/// <summary>
	/// Static fields are shared by all instances and survive scene reloads; die2 is reset in Start,
	/// while Hide changes only in the triggers.
	/// </summary>
	public static bool EHide;
	public static bool die2;

	public static bool Hide = false;
	
	// Use this for initialization
	void Start () {

		die2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnCollisionEnter(Collision other)
	{
        if (other.gameObject.tag == "walkers")
        {
            other.gameObject.GetComponent<AudioSource>().enabled = true;
            mainCamera2.SendMessageUpwards("SetTar3");
            other.gameObject.GetComponent<Animation>().Play("death");
            // Children 0 to 3 and 5 lose their Image and child 4 stays visible, so Ccontrol needs
            // at least six children.
            Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
            Exit.SetActive(false);
            // Making the body kinematic stops physics from moving the car any further.
            transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            other.gameObject.GetComponent<CharterScript>().enabled = false;
            // The coroutine is started by name, and each qualifying hit starts a separate run.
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
            transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            other.gameObject.GetComponent<CharterScript>().enabled = false;
            StartCoroutine("lvlfail");
        }
        if (other.gameObject.tag == "gard")
        {
            other.gameObject.GetComponent<AudioSource>().enabled = true;
            mainCamera2.SendMessageUpwards("SetTar3");
            // Guards use the death2 clip and keep their CharterScript enabled.
            other.gameObject.GetComponent<Animation>().Play("death2");
            Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
            Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
            Exit.SetActive(false);
            transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine("lvlfail");
        }
        if (other.gameObject.tag == "traffic")
        {

            other.gameObject.GetComponent<CharterScript>().enabled = false;
        }

    }
	
	void OnTriggerStay(Collider other){
		
		// inVehicle keeps its default false in this class, so the prompt is shown on every physics
		// step while the player is inside.
		if (other.gameObject.tag == "Player" && !inVehicle) {
			
			
			
			
			Enter.SetActive(true);
			Hide = true;
		}
	}
	
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			
			Enter.SetActive(false);
			Hide = false;
		}
	}
	
	
	
	IEnumerator lvlfail(){
		// WaitForSeconds counts scaled time, so this wait has to finish before timeScale is set to
		// 0, or it would never end.
		yield return new WaitForSeconds(3);
		
		Time.timeScale = 0.0f;
		// FindWithTag returns the first active MainCamera-tagged object, and that object must
		// carry GameDialogs.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
}
