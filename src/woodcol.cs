/*
 * When this object collides with anything tagged ground, it waits half a second and then pauses
 * the game by setting Time.timeScale to 0. It then has the GameDialogs on the camera tagged
 * MainCamera show the failure dialog.
 */
using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
	Camera cam;
	private bool failed ;

	// Use this for initialization
	void Start () {
		cam= GameObject.FindWithTag("MainCamera").GetComponent<Camera>();	
		failed = false;
	}

	// Update is called once per frame
	void Update () {
		
		
	}
	void OnCollisionEnter (Collision col){
		
		
		
		if(col.collider.tag=="ground" ) {
			StartCoroutine("anim");			
		}
	}
	
	IEnumerator anim() {



			yield return new WaitForSeconds (0.5f);
			Time.timeScale=0;
		
				Debug.Log("level failed");
			cam.GetComponent<GameDialogs>().Dia_Failed();
			if(failed == false){

				failed = true ;

			}
	}


}
