/*
 * On touching a collider tagged finaldesti, turns off this object's MapMarker, makes its Rigidbody
 * kinematic, enables EnemySpawner on maincam and destroys desti.
 */
using UnityEngine;

public class gameplay9 : MonoBehaviour {
	public GameObject desti;
	public GameObject maincam;
	bool inVehicle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag("finaldesti"))
		{
			transform.GetComponent<MapMarker>().isActive = false;
			transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			maincam.GetComponent<EnemySpawner>().enabled = true;
		
			Destroy(desti);
		}
	}
}
