using UnityEngine;

public class s : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!transform.GetComponent<AudioSource> ().isPlaying) {
			transform.GetComponent<AudioSource> ().Play ();
		}
	}
}
