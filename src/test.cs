/*
 * Logs the name of whatever the forward ray hits each frame. The direction is scaled by 8, so the
 * debug line is drawn 8 units long, while the raycast is limited to 10 units.
 */
using UnityEngine;

public class test : MonoBehaviour {
	
	RaycastHit hit;

	
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		
		Vector3 fwd = transform.TransformDirection (Vector3.forward*8);
		Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);
		if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 10.0f)) {

		print(hit.collider.name);
			
		}
		
		
		
		
	}
}
