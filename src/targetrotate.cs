using UnityEngine;

public class targetrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Rotate (0, 0.5f, 0);


}
}
