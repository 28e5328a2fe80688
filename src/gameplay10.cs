/*
 * When this object's trigger touches a collider tagged lastdesti, its Rigidbody turns kinematic so
 * physics stops moving it, EnemySpawner1 on maincam is enabled and desti is destroyed.
 */
using UnityEngine;

public class gameplay10 : MonoBehaviour {
	public GameObject desti;
	public GameObject maincam;
	bool inVehicle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag("lastdesti"))
		{
			transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			maincam.GetComponent<EnemySpawner1>().enabled = true;
			Destroy(desti);
		}
	}
}
