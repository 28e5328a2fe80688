/*
 * Each frame casts a 50-unit ray forward from this position plus frontoffSets. Any hit gets a
 * bullet effect for 0.2 seconds and, unless it is tagged Player, a fire effect parented to it for
 * as long.
 * Enemy or BEnemy targets lose a life and play their hit animation and sound.
 */
using UnityEngine;

public class TargetDefiner : MonoBehaviour {
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;

	
	public GameObject bullethit;
	public GameObject bullethitclone;
	public GameObject fireclones;
	public GameObject firehit;

	public AudioClip hitsound;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
		// TransformDirection ignores scale, so this vector is 50 units long. It sets the debug
		// line's length, while the raycast uses it only as a direction.
		Vector3 forward = transform.TransformDirection(Vector3.forward*50) ;

		// The offset is added in world space and does not rotate with the object.
		Debug.DrawRay(transform.position + frontoffSets ,forward,Color.red);

		if(Physics.Raycast(transform.position + frontoffSets , forward ,out hit,50)){
			print (hit.collider.name);
			print ("hitting with ground................");
			bullethitclone=Instantiate(bullethit,hit.point,Quaternion.identity);

			if (hit.collider.tag != "Player") {
				fireclones=Instantiate (firehit,hit.point,Quaternion.identity);
				// Parenting makes the fire effect move with whatever it struck.
				fireclones.transform.parent = hit.collider.transform;
				Destroy (fireclones, 0.2f);
			}
			Destroy (bullethitclone, 0.2f);

			if (hit.collider.tag=="Enemy" || hit.collider.tag == "BEnemy") 
			{
				// Damage repeats every frame the ray stays on the enemy. At 60 frames per second,
				// that is 60 lives per second.
				hit.collider.gameObject.GetComponent<EnemyController> ().enemylifecount--;
				hit.collider.gameObject.GetComponent<Animator> ().Play ("hit");
				hit.collider.gameObject.GetComponent<AudioSource> ().PlayOneShot(hitsound);

			}
		}

	}
}
