/*
 * When a collider named Hero Player hits this object, disables the first CharterScript found on
 * this object or its parents.
 */
using UnityEngine;

public class trafficstop : MonoBehaviour {


	
	void Start () {
	
	}
	
	void Update () {

	}

	void 	OnCollisionEnter (Collision hit)	
	{

		if(hit.collider.name == "Hero Player")
		{
			transform.gameObject.GetComponentInParent<CharterScript>().enabled = false;
        }
    }



}
