/*
 * Turns a damage count into a seven-piece health bar and ends the level when the bar is full. The
 * static lifecounter is set to zero in Start. Each frame Update gives one more piece
 * theNewMaterial for every 15 points and reapplies it to the earlier pieces. At 105 it hides the
 * controls and starts lvlfailed, which plays the death animation, waits, then opens the failure
 * dialog through the GameDialogs component on this object and stops time.
 */
using UnityEngine;
using System.Collections;

public class HealthController : MonoBehaviour
{
	public Material theNewMaterial;
	/// <summary>
	/// Static, so it is shared by all instances and lasts across scene loads until Start resets it.
	/// For example, 47 passes the 15, 30 and 45 thresholds, so life1 to life3 get the new material.
	/// </summary>
	public static int lifecounter = 0;
	public GameObject life1;
	public GameObject life2;
	public GameObject life3;
	public GameObject life4;
	public GameObject life5;
	public GameObject life6;
	public GameObject life7;
	public GameObject superman;
	public GameObject buttons;
	public GameObject MainCamera;
	public GameObject joystick;
	bool failing;
    
	void Start ()
	{
		lifecounter = 0;
	}

	void Update ()
	{
		// The checks add up. A higher count also passes every lower threshold, so earlier pieces
		// get their material again each frame, and nothing here puts the original material back.
		if (lifecounter >= 15) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		if (lifecounter >= 30) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		if (lifecounter >= 45) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life3.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		if (lifecounter >= 60) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life3.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life4.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		if (lifecounter >= 75) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life3.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life4.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life5.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		if (lifecounter >= 90) {
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life3.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life4.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life5.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life6.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
		}
		// 105 is 7 × 15, the point at which the last piece turns.
		if (lifecounter >= 105) {
			buttons.SetActive (false);
			joystick.SetActive (false);
			life1.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life2.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life3.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life4.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life5.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life6.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			life7.gameObject.GetComponent<Renderer> ().material = theNewMaterial;
			StartCoroutine ("lvlfailed");
		}
	}

	/// <summary>
	/// The 2.2-second wait uses scaled time, which lets the death cross-fade play before the dialog
	/// appears. Setting timeScale to 0 afterwards pauses physics and any scaled waits.
	/// </summary>
	IEnumerator lvlfailed() {
		if (failing) yield break;
		failing = true;
		buttons.SetActive (false);
		superman.GetComponent<Animation> ().CrossFade ("death");
		yield return new WaitForSeconds (2.2f);
		transform.gameObject.GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}
}
