/*
 * Runs a timed rescue: timeLeft drops by one each second and is shown every frame. At zero it
 * hides the player camera, controls and map, clears the destination and its map marker, and plays
 * g4's audio. It also turns on the video camera, plays the girl's death clip with sound, hides the
 * gun and starts lvlfail, which repeats the times-up dialog every three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class timedown2 : MonoBehaviour {
	
	public Text countdownText;
	public GameObject MainCameraa;
	public int timeLeft = 60; 
	public GameObject text;
	public GameObject pcam,btn,Ccontrol,joy,map,phealth,desti;
	public GameObject g4;
	public GameObject vediocam;
	public GameObject girl,gun;
	bool timesup;

	void Start () {

		StartCoroutine("LoseTime");

	}
	
	void Update () {

        countdownText.text = " "+ timeLeft;
		
		if (timeLeft <= 0) {
			
			
			pcam.SetActive(false);
			btn.SetActive(false);
			joy.SetActive(false);
			phealth.SetActive(false);
			// Child 4 of Ccontrol is skipped; the other listed children must carry an Image.
			Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
			map.SetActive(false);
			
			
            
			
			StopCoroutine("LoseTime");
			StartCoroutine("lvlfail");
			
			text.SetActive(false);
			
			
            
			desti.SetActive(false);
			
			desti.gameObject.GetComponent<MapMarker>().isActive = false;
			
			g4.SetActive(true);	
			g4.GetComponent<AudioSource>().enabled = true;
			
			vediocam.SetActive(true);
			
			
			girl.GetComponent<AudioSource>().enabled = true;
			girl.GetComponent<Animation>().Play("death");
			
			gun.SetActive(false);




		}
	}
	
	IEnumerator LoseTime(){
		while (true){
			yield return new WaitForSeconds (1);
			timeLeft--;
		}
	}
	
	IEnumerator lvlfail()
	{
		if (timesup) yield break;
		timesup = true;
		while (true) {		
			yield return new WaitForSeconds (3);

            MainCameraa.GetComponent<GameDialogs> ().Dia_TimesUp ();


        }



    }
}
