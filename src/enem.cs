/*
 * Moves this object straight toward Target at one unit per second; MoveTowards stops exactly on
 * the target without overshooting.
 */
using UnityEngine;

public class enem : MonoBehaviour {

	// Use this for initialization
	 public  Transform Target;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		 
		transform.position = Vector3.MoveTowards(transform.position, Target.position, 1 * Time.deltaTime);
	}
}
