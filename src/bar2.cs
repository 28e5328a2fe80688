/*
 * Works as a draining bar by shrinking this object's x scale while playerHealth is true; when the
 * width reaches zero it shows the failed dialog and sets timeScale to 0. Nothing here sets
 * playerHealth to true.
 */
using UnityEngine;
using System.Collections;

public class bar2 : MonoBehaviour 
{
	public static bool barstop = false;
	public static bool gamepaused;
	public static bool playerHealth;
	void Start () 
	{
		playerHealth = false;
		gamepaused = false;
		barstop = false;
		transform.localScale = new Vector3(0.73191f, 1f, 0.005145343f);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playerHealth)
		{
			// Starting from 0.73191, a drain of 0.0003 per frame reaches zero after about 2440
			// frames, so the time taken depends on frame rate.
			transform.localScale += new Vector3(-0.0003f,0,0);
		}
		// barstop lets the failure run only once, even though the scale keeps being checked every
		// frame.
		if(transform.localScale.x <=0 && !barstop)
		{
			barstop = true;
			playerHealth = false;
			StartCoroutine("lvlfailed");
		}
	}
	IEnumerator lvlfailed()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.FindWithTag("MainCamera").gameObject.GetComponent<GameDialogs>().Dia_Failed();
		// The wait runs before timeScale is set to 0; WaitForSeconds uses scaled time and would
		// not finish once time is frozen.
		Time.timeScale = 0;
	}
}
