using UnityEngine;

public class targetflow : MonoBehaviour {
	public Transform target;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.position =new Vector3 (target.transform.position.x, transform.position.y, target.transform.position.z);
	}
}
