/*
 * Counts this vehicle's bullet collisions down from 3. At zero, it spawns a two-second blast once
 * and disables CharterScript. Every hit also lowers the shared trafficlife that herohealth reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficController : MonoBehaviour {

	public  GameObject blast;


	/// <summary>
	/// Static, so all instances share one count. Each Start resets it to 3.
	/// </summary>
	static public int trafficlife;
	int vehiclelife;
	public bool trafficends;
	public float dist;
	// Use this for initialization
	void Start () {
		dist=0;
		trafficlife = 3;
		vehiclelife = 3;
		trafficends=false;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (vehiclelife <= 0 && trafficends == false) 
		{
			// Set first so the blast spawns only once.
			trafficends=true;
			//play blast animation;
			GameObject myblast=Instantiate(blast,transform.position,transform.rotation);
			Destroy(myblast,2f);
			transform.gameObject.GetComponent<CharterScript>().enabled=false;
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "Bullet") 
		{
			trafficlife--;
			vehiclelife--;
		}
	}
}
