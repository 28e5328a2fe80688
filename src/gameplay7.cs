/*
 * When the trigger meets a collider tagged finaldesti, this object's Rigidbody turns kinematic,
 * aim and enemy are activated, and desti is destroyed.
 */
using UnityEngine;

public class gameplay7 : MonoBehaviour {
	public GameObject desti;
	public GameObject enemy;
	public GameObject aim;
	bool inVehicle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag("finaldesti"))
		{
			
			transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			aim.SetActive(true);
			enemy.SetActive(true);
			Destroy(desti);
		}
	}
}
