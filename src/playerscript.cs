/*
 * Each frame casts four 4-unit rays from the object, forward, back, left and right, each from its
 * own offset, and treats a collider tagged enemy as a kill. A kill adds one to firearea.counter,
 * disables the enemy's BoxCollider and CharterScript, and cross-fades its death animation. It also
 * hides the enemy's children at indices 0, 1, 2 and 4, then starts lifereddisable to hide child 3
 * two seconds later. Disabling the BoxCollider keeps that enemy from being hit and counted again
 * on later frames.
 */
using UnityEngine;
using System.Collections;

public class playerscript : MonoBehaviour {
	
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public GameObject lifegreen1;
	public GameObject lifegreen2;
	public GameObject lifegreen3;
	public GameObject lifered;
	public GameObject round;
	
	/// <summary>
	/// Offsets are added to the world position without rotation, while each ray direction follows
	/// the object's rotation.
	/// </summary>
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print ("counter   "+firearea.counter);
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);
		// Only the first collider along a ray is returned, so a non-enemy in front blocks an enemy
		// behind it.
		if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 4f)) {
			print ("sssss" + hit.collider.name);
			if (hit.collider.tag == "enemy") {
				firearea.counter++;
				
				
				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				(hit.collider.gameObject.GetComponent<Animation>()).CrossFade("death");
				
				
				// The enemy must have at least five children in this order: green markers at 0 to
				// 2, the red marker at 3 and the round object at 4.
				lifegreen1= hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2= hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3= hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered= hit.collider.gameObject.transform.GetChild(3).gameObject;
				round=hit.collider.gameObject.transform.GetChild(4).gameObject;
				
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				
				// Each kill starts its own coroutine, so several can wait at once.
				StartCoroutine("lifereddisable");
				
			
			}
		}
		
		

		Vector3 back = transform.TransformDirection (Vector3.back);
		Debug.DrawRay (transform.position + backoffSets, back, Color.red);
		if (Physics.Raycast (transform.position + backoffSets, back, out backhit, 4f)) {
			print ("sssss" + backhit.collider.name);
			// Copying into hit lets the kill block below match the forward one; hit is overwritten
			// only when this ray actually hits.
			hit = backhit;
			if (hit.collider.tag == "enemy") {
				firearea.counter++;	
				
				
				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				(hit.collider.gameObject.GetComponent<Animation>()).CrossFade("death");
				
				
				lifegreen1= hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2= hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3= hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered= hit.collider.gameObject.transform.GetChild(3).gameObject;
				round=hit.collider.gameObject.transform.GetChild(4).gameObject;
				
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable");
		
			
			}
		}
		Vector3 left = transform.TransformDirection (Vector3.left);
		Debug.DrawRay (transform.position + leftoffSets, left, Color.red);
		if (Physics.Raycast (transform.position + leftoffSets, left, out lefthit, 4f)) {
			print ("sssss" + lefthit.collider.name);
			hit = lefthit;
			if (hit.collider.tag == "enemy") {
				
				firearea.counter++;
				
				
				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				(hit.collider.gameObject.GetComponent<Animation>()).CrossFade("death");
				
				
				lifegreen1= hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2= hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3= hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered= hit.collider.gameObject.transform.GetChild(3).gameObject;
				round=hit.collider.gameObject.transform.GetChild(4).gameObject;
				
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable");
				
		
				
			}
		}	

		Vector3 right = transform.TransformDirection (Vector3.right);
		Debug.DrawRay (transform.position + riteoffSets, right, Color.red);
		if (Physics.Raycast (transform.position + riteoffSets, right, out ritehit, 4f)) {
			print ("sssss" + ritehit.collider.name);
			hit = ritehit;
			if (hit.collider.tag == "enemy") {
				
				firearea.counter++;
				
				
				
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				(hit.collider.gameObject.GetComponent<Animation>()).CrossFade("death");
				
				
				lifegreen1= hit.collider.gameObject.transform.GetChild(0).gameObject;
				lifegreen2= hit.collider.gameObject.transform.GetChild(1).gameObject;
				lifegreen3= hit.collider.gameObject.transform.GetChild(2).gameObject;
				lifered= hit.collider.gameObject.transform.GetChild(3).gameObject;
				round=hit.collider.gameObject.transform.GetChild(4).gameObject;
				
				hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;
				round.SetActive(false);
				lifegreen1.SetActive(false);
				lifegreen2.SetActive(false);
				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable");
				
				
			}		
		}	
	
	}


	/// <summary>
	/// Hides one enemy's red marker after a 2-second wait, counted in scaled time.
	/// </summary>
	IEnumerator lifereddisable() {
		
		// The local copy is taken before the wait because the next kill overwrites lifered, and it
		// makes each coroutine hide its own enemy's marker.
		GameObject red = lifered;
		
		yield return new WaitForSeconds (2);
		
		red.SetActive(false);
		
		
		
}
}
