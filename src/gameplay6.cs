/*
 * Ends the drive when this object's trigger meets a collider tagged finaldesti. EnemySpawner on
 * maincam starts, the four punch and kick buttons show, and the vehicle's audio,
 * RCCCarControllerV2 and carenter4 are switched off. The player is re-enabled and unparented from
 * the vehicle, and the backup and dummy are hidden. The cameras and control sets swap back to the
 * on-foot ones, and desti is destroyed.
 */
using UnityEngine;

public class gameplay6 : MonoBehaviour {
	public GameObject Player;
	public GameObject Ccontrol;
	public GameObject P1btn;
	public GameObject P2btn;
	public GameObject K1btn;
	public GameObject K2btn;
	public GameObject vehicle;
	public GameObject ExitB;
	public GameObject PlayerBackup;
	public GameObject Pcam1;
	public GameObject carcam2;
	public GameObject Pcontrol;
	public GameObject joy;
	public GameObject desti;
	public GameObject pdummy;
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
			maincam.GetComponent<EnemySpawner>().enabled = true;
			P1btn.SetActive(true);
			P2btn.SetActive(true);
			K1btn.SetActive(true);
			K2btn.SetActive(true);
			// The shared statics in TimeController and carenter4 are reset here, together with the
			// vehicle's own components.
			TimeController.vehicletaken = 0;
			carenter4.EHide = false;
			vehicle.GetComponent<AudioSource>().Stop();
		vehicle.GetComponent<RCCCarControllerV2>().enabled = false;
			vehicle.gameObject.GetComponent<carenter4>().enabled = false;
			vehicle.GetComponent<RCCCarControllerV2>().enabled = false;
			ExitB.SetActive(false);
			Player.SetActive(true);
			// Once unparented, the player no longer follows the vehicle's transform.
			Player.transform.parent = null;
			PlayerBackup.SetActive(false);
			inVehicle = false;
			Pcam1.SetActive(true);
			carcam2.SetActive(false);
			pdummy.SetActive(false);
			Pcontrol.SetActive(true);
			// Only children 0 to 3 and 5 of Ccontrol have their Image hidden; child 4 keeps its
			// Image.
			Ccontrol.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<UnityEngine.UI.Image>().enabled = false;
			joy.SetActive(true);
			Destroy(desti);
		}
	}
}
