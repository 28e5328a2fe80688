using UnityEngine;

public class Move : MonoBehaviour {
	
	public Transform target;
	public float speed;
	public Transform Target;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		float step = (speed * Time.deltaTime);
		
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		
		transform.LookAt(Target);
	}
}
