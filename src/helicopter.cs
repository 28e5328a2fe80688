/*
 * Fails the level when this object crashes, and shows an Enter prompt while the player stands in
 * its trigger. A collision with a building or traffic object spawns the blast prefab at cube and
 * starts lvlfail, which shows the failure dialog 3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class helicopter : MonoBehaviour {
	public GameObject Player;
	public GameObject joy1;
	public GameObject joy2;
	public GameObject cube;
	public GameObject blast;
	bool inVehicle;
	bool crashed;
	public GameObject Enter;
	public GameObject Exit;
	public GameObject mainCamera2;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other) 
	{
		// The crashed flag lets only the first hit count, giving one blast and one failure dialog
		// per crash.
		if (other.gameObject.tag == "building" && !crashed)
		{
			crashed = true;
			joy1.SetActive(false);
			joy2.SetActive(false);
			Instantiate(blast, cube.transform.position, cube.transform.rotation);
			StartCoroutine("lvlfail");
		}
		if (other.gameObject.tag == "traffic" && !crashed)
		{
			crashed = true;
			// For traffic, the other object's CharterScript is turned off, and the joysticks stay
			// visible, unlike the building case.
			other.gameObject.GetComponent<CharterScript>().enabled = false;
			Instantiate(blast, cube.transform.position, cube.transform.rotation);
			StartCoroutine("lvlfail");
		}
	}
	void OnTriggerStay (Collider other){
		// Runs on each physics step while the player overlaps the trigger, so Enter stays on until
		// OnTriggerExit hides it.
		if(other.gameObject.tag == "Player" && !inVehicle)
		{	
			
				Enter.SetActive(true);
		}
	}
	void OnTriggerExit (Collider other){
		if(other.gameObject.tag == "Player")
		{	
			Enter.SetActive(false);
		}
	}
	IEnumerator lvlfail()
	{
		yield return new WaitForSeconds(3f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
}
