/*
 * Picks a story chapter by tapping a collider and loads the scene index mapped to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvlslct0 : MonoBehaviour {

	Ray ray;
	RaycastHit hit;

	public GameObject story1;
	public GameObject story2;
	public GameObject story3;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// Loads only when the click lands on a collider in the same frame. The names "story1",
		// "story2" and "story3" load scene indices 2, 18 and 19.
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="story1"){
				Application.LoadLevel(2);
			}
			if(hit.collider.name=="story2"){
				Application.LoadLevel(18);
			}

			if(hit.collider.name=="story3"){
				Application.LoadLevel(19);
			}

		}
	}
}
