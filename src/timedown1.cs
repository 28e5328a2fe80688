/*
 * Runs the bomb mission clock: a coroutine takes one from timeLeft each second, and Update shows
 * the value and tracks the distance between Pcube and Bcube. At zero it silences the bomb,
 * switches to the car camera, hides the controls and map and shows f1 to f5. It then judges by
 * distance: within 15 units the player plays death and lvlfail shows the failure dialog three
 * seconds later. Beyond 15, LevelComplete hides the remaining UI and shows success.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class timedown1 : MonoBehaviour {
	
	public Text countdownText;
	public GameObject player;
	public GameObject MainCameraa;
	public int timeLeft = 60; 
	public GameObject text;
	public  GameObject f1,f2,f3,f4,f5;
	public GameObject pcam,carcam,btn,Ccontrol,joy,map,bomb,phealth,bombcube;
	public float distancebomb;
	public GameObject Pcube,Bcube;
	public GameObject FMsg;
	bool judged;
	
	void Start () {
		StartCoroutine("LoseTime");
		
	}
	
	void Update () {

   

        countdownText.text = " "+ timeLeft;
		
		// The distance is only refreshed while player is set; otherwise the last value is kept,
		// starting from its inspector value.
		if(player)
		{

			distancebomb = Vector3.Distance(Pcube.transform.position,Bcube.transform.position);
		}
		
		
		if (timeLeft <= 0) {
			
			bomb.SetActive(false);
            bomb.gameObject.GetComponent<AudioSource> ().Stop ();
			bombcube.SetActive(true);
			pcam.SetActive(false);
			carcam.SetActive(true);
			btn.SetActive(false);
			joy.SetActive(false);
            phealth.SetActive(false);
			// Child 4 of Ccontrol is left alone; children 0 to 3 and 5 must exist and carry an
			// Image component.
			Ccontrol.transform.GetChild(0).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(1).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(2).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(3).GetComponent<Image>().enabled = false;
			Ccontrol.transform.GetChild(5).GetComponent<Image>().enabled = false;
			map.SetActive(false);

            f1.SetActive(true);
			f2.SetActive(true);
			f3.SetActive(true);
			f4.SetActive(true);
			f5.SetActive(true);
			f1.gameObject.GetComponent<AudioSource>().enabled = true;
			

			
			StopCoroutine("LoseTime");
			
			text.SetActive(false);


		

			if(distancebomb <= 15)
			{

				player.GetComponent<Animator>().Play("death");
			    FMsg.SetActive(true);
				StartCoroutine("lvlfail");


		    }

			if(distancebomb > 15)
			{


					StartCoroutine("LevelComplete");

			}
			
			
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
		if (judged) yield break;
		judged = true;
        yield return new WaitForSeconds(3);

        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        Time.timeScale = 0;
    }



	IEnumerator LevelComplete()
	{
		if (judged) yield break;
		judged = true;

        yield return new WaitForSeconds (1);



		btn.SetActive(false);
		joy.SetActive(false);
		phealth.SetActive(false);
		yield return new WaitForSeconds (2);


		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
		
		
		
		Time.timeScale = 0;
       

    }
}
