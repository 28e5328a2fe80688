/*
 * Reaching a collider tagged finaldesti shows the success dialog from MainCameraa's GameDialogs
 * straight away, hides Ebtn and destroys desti.
 */
using UnityEngine;

public class gameplay8 : MonoBehaviour {
	public GameObject desti;
	public GameObject Ebtn;
	public GameObject MainCameraa;
	bool inVehicle;
	void Start () {
	
	}
		
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other){
		if (other.gameObject.CompareTag("finaldesti"))
		{
			
			MainCameraa.GetComponent<GameDialogs>().Dia_Success();
			Ebtn.SetActive(false);
			Destroy(desti);
		}
	}
}
