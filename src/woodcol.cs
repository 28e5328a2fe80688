using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
	Camera cam;
	private bool b ;

	// Use this for initialization
	void Start () {
		cam= GameObject.FindWithTag("MainCamera").GetComponent<Camera>();	
		b = false;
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
			if(b == false){

				b = true ;

			}
	}


}
