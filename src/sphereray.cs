/*
 * Each frame casts 2-unit rays forward and back from offset points. It records the first hit on
 * anything not tagged ground or extra, then sets the static chunksstop latch, which blocks further
 * counting while it stays true; Start sets it to false. A forward hit shows the first child of a
 * collider tagged tank and raises counters chosen by the collider's name. A back hit raises one
 * countertank counter chosen by name.
 */
using UnityEngine;

public class sphereray : MonoBehaviour {
	
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public static bool chunksstop;
	
	public GameObject lifegreen1;
	public GameObject lifegreen2;
	public GameObject lifegreen3;
	public GameObject lifered;
	public GameObject round;
	public GameObject chunks;
	
	public GameObject clone;
	public GameObject smoke;
	public GameObject tank2;
	public GameObject tank3;
	public GameObject tank4; 
	
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets ;
	/// <summary>
	/// The countertank fields are not reset in this class, unlike the enemy fields that Start
	/// zeroes.
	/// </summary>
	public static int countertank2;
	public static int countertank3;
	public static int countertank4;
	public static int countertank5;
	public static int countertank6;

	public static int enemy1;
	public static int enemy2;
	public static int enemy3;
	public static int enemy4;
	public static int enemy5;
	// Use this for initialization
	void Start () {
		enemy1 = 0;
		enemy2 = 0;
		enemy3 = 0;
		enemy4 = 0;
		enemy5 = 0;

		chunksstop = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);
		if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 2.0f)) {
			print ("sssss" + hit.collider.name);
			if (chunksstop==false) {
			if(hit.collider.tag !="ground" && hit.collider.tag!="extra"){
				print("hittt");
			chunksstop = true;



				
				
				// The tank's first child is used as its smoke object, so a tank needs at least one
				// child.
				if (hit.collider.tag =="tank"){
				
				smoke= hit.collider.gameObject.transform.GetChild(0).gameObject;
					smoke.SetActive(true);
				}
				
				
				if(hit.collider.name=="tank2"){
					enemy1++;
					print("enemy1 "+enemy1);
				}
				if(hit.collider.name=="tank3"){
					enemy2++;
					print("counter 3 "+enemy2);
				}
				if(hit.collider.name=="tank4"){
					enemy3++;
					print("counter 3 "+enemy3);
				}
				
				
				
				
				
				// A forward hit on tank4 raises both enemy3 and countertank4.
				if (hit.collider.name=="tank4"){
					countertank4++;
					print("counter 4 "+countertank4);
				}
				
				
			}
			
		 }
		
		}
		

		Vector3 back = transform.TransformDirection (Vector3.back);
		Debug.DrawRay (transform.position + backoffSets, back, Color.red);
		if (Physics.Raycast (transform.position + backoffSets, back, out backhit, 2.0f)) {
			print ("sssss" + backhit.collider.name);
			if (chunksstop==false) {
				if(backhit.collider.tag !="ground" && backhit.collider.tag!="extra"){
				print("hittt");
				chunksstop = true;
				
				
				// The else-if chain raises at most one counter per hit. A name other than tank2 to
				// tank6 still sets the latch but counts nothing.
				if(backhit.collider.name=="tank2"){
					countertank2++;
					print("counter 2 "+countertank2);
				}
				else if(backhit.collider.name=="tank3"){
					countertank3++;
					print("counter 3 "+countertank3);
				}
				else if(backhit.collider.name =="tank4"){
					countertank4++;
					print("counter 4 "+countertank4);
				}
				else if(backhit.collider.name =="tank5"){
					countertank5++;
					print("counter 5 "+countertank5);
				}
				else if(backhit.collider.name =="tank6"){
					countertank6++;
					print("counter 6 "+countertank6);
				}
					
					
				
			}
		}
		
		}
		
	
	}
}
