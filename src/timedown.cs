/*
 * Counts timeLeft down once per second and shows it every frame. At zero or below it stops the
 * countdown, hides text and starts lvlfail, which shows the times-up dialog every second from then
 * on.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class timedown : MonoBehaviour {
	
	public Text countdownText;
	public GameObject MainCameraa;
	public int timeLeft = 60; 
	public GameObject text;
	bool timesup;
	
	void Start () {
		StartCoroutine("LoseTime");
		
	}
	
	void Update () {
		countdownText.text = " "+ timeLeft;
		
		if (timeLeft <= 0) {
			StopCoroutine("LoseTime");
			StartCoroutine("lvlfail");
			
			text.SetActive(false);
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
			yield return new WaitForSeconds (1);

            MainCameraa.GetComponent<GameDialogs> ().Dia_TimesUp ();

        }
    }

}
