using UnityEngine;
using System.Collections;

public class pizaboywalk : MonoBehaviour {
	public GameObject gamecontrols;

	// Use this for initialization
	void Start () {
		StartCoroutine ("abc");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator abc() {

		yield return new WaitForSeconds (30);
		Destroy (transform.gameObject);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		gamecontrols.SetActive(true);
	}
}
