/*
 * Shows MD for three seconds at level start, then hides it and enables the pause collider and the
 * main camera's TimeController, so the level countdown only begins after that delay.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public GameObject MD,LSB;
	public GameObject Loading;
	public GameObject pizzaWalkChar;
	public Camera cam;
	public GameObject personwalk;
	public GameObject person2;
	public GameObject bull1;
	public GameObject bull2;

	private RaycastHit hit;
	private Ray ray;

	// Use this for initialization
	void Start () {

		MD.SetActive(true);
		StartCoroutine("levelStart");
	}
	
	// Update is called once per frame
	void Update () {
		
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit))
		{
			if (hit.collider.gameObject == LSB)
			{
			}
		}
	}

	IEnumerator levelStart ( ) 
	{
		yield return new WaitForSeconds ( 3f );
		MD.SetActive ( false );
		// Both objects are found by tag and must exist, or the coroutine throws here.
		GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = true;
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
	}
}
