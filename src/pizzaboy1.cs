/*
 * After 10.7 seconds the coroutine hides pizzaboyBox, shows pizza and plays idlebaba on
 * animationBaba. After another 10.7 seconds it destroys its own game object.
 */
using UnityEngine;
using System.Collections;

public class pizzaboy1 : MonoBehaviour {
	public GameObject pizzaboyBox;
	public GameObject pizza;
	public GameObject animationBaba;

	// Use this for initialization
	void Start () {
		StartCoroutine ("pizzaboy");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator pizzaboy() {
		yield return new WaitForSeconds (10.7f);
		pizzaboyBox.SetActive (false);
		pizza.SetActive (true);
		animationBaba.GetComponent<Animation>().Play ("idlebaba");
		yield return new WaitForSeconds (10.7f);
		Destroy (transform.gameObject);
	}
}
