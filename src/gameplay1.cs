/*
 * When this object's trigger touches a collider tagged finaldesti, its Rigidbody turns kinematic
 * so physics stops moving it, EnemySpawner on maincam is enabled and desti is destroyed.
 */
using UnityEngine;

public class gameplay1 : MonoBehaviour {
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
			transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			maincam.GetComponent<EnemySpawner>().enabled = true;
			Destroy(desti);
		}
	}
}
