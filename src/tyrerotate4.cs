using UnityEngine;

public class tyrerotate4 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 2, 0); 
	}
}
