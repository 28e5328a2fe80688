/*
 * Lets the hero shove objects: touching anything tagged "things" applies a 100-unit force along
 * the hero's facing direction to its Rigidbody.
 */
using UnityEngine;

public class mainscenehero : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnControllerColliderHit(ControllerColliderHit hit){
		if (hit.collider.tag == "things") {
			hit.transform.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward*100f);
			}
		}
}
