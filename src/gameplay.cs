using UnityEngine;
using System.Collections;

public class gameplay : MonoBehaviour {
	public GameObject Player;
	public GameObject pizzacar;
	public GameObject Pcam;
	public GameObject carcam;
	public GameObject Ccontrol;
	public GameObject gard;
	public GameObject piza1;
	public GameObject piza2;
	public GameObject person;
	public GameObject MainCameraa;
	public GameObject joy;
	public GameObject finalD;
	public GameObject dumyplayer;
	public GameObject dumypiza;
	public GameObject MD;
	void Start()
	{
	
		gard.GetComponent<Animation> ().Play ("idle");
		Pcam.gameObject.SendMessageUpwards("SetTar2");
		Player.GetComponent<Animation> ().Play ("boxwalk");
		gard.GetComponent<Animation>().Play("idle");
		StartCoroutine ("carstart");
		
	}
	void Update()
	{
	
	}
	void OnTriggerEnter (Collider other){
		
		if(other.gameObject.CompareTag("finaldesti"))
		{
		piza1.SetActive(false);
		Player.GetComponent<Animation> ().Play ("idle");
		piza2.SetActive(true);
		person.GetComponent<Animation>().Play("boxidle");
		joy.SetActive(false);
		finalD.SetActive(false);
		StartCoroutine("lvlcmplt");
		// GetComponent still works on the just-deactivated finalD, so its marker flag is cleared
		// as well.
		finalD.GetComponent<MapMarker>().isActive = false;
		}
	}
	IEnumerator carstart(){
		
		yield return new WaitForSeconds(5.5f);
		MD.SetActive (true);
		// Move is turned off before Player is deactivated, so it stays off if Player is activated
		// again.
		Player.gameObject.GetComponent<Move> ().enabled = false;
		dumyplayer.SetActive(true);
		dumypiza.SetActive(true);
		Player.SetActive(false);
		Pcam.SetActive(false);
		carcam.SetActive (true);
	}
	IEnumerator lvlcmplt(){
		yield return new WaitForSeconds(3f);
		MainCameraa.GetComponent<GameDialogs>().Dia_Success();
	}
	}
