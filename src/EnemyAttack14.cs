/*
 * Switches an enemy between walking and a stopped firing pose based on its distance to the hero.
 * In range, an Enemy-tagged object raises EnemyFireController14.isBulletFired once and disables
 * charterscript3. Out of range, the flag drops and walking resumes. walkAgain replays the walk
 * animation a second after fireController1.isReacting is seen.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack14 : MonoBehaviour {

	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	Animation anim;
	/// <summary>
	/// Static, so one flag is shared by every instance of this class.
	/// </summary>
	public static bool bulletnew;
	public static bool isEnemyStopped;
	public AudioClip enemyfiresound;
	float speed = 2;
	static float distance = 0;
	// Use this for initialization
	void Start () {

		bulletnew = false;
		isEnemyStopped = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		
		if (fireController1.isReacting) {
			// Starts a new coroutine every frame isReacting stays true, so several may be waiting
			// at once.
			StartCoroutine("walkAgain");
		}
		// Inclusive: a hero 25 units away fires, one 25.1 away walks.
		if (distance <= 25) {
			
			// Logs to the console on every frame the hero is in range.
			print ("entered");
			if (bulletnew == false) {
				bulletnew = true;
				if (transform.tag == "Enemy") {
					EnemyFireController14.isBulletFired = true;
					isEnemyStopped = true;

					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);

					transform.GetComponent<charterscript3>().enabled=false;
					
					pistol.transform.localPosition = new Vector3(0.05100829f, 0.9070522f, -0.05302247f);
					pistol.transform.localEulerAngles = new Vector3(-17.09338f,-20.46838f,  72.46f);
					
					transform.GetComponent<Animator>().Play("hit");
					// Keeps only look's yaw; the gun's pitch and roll become 0.
					gun.transform.eulerAngles = new Vector3(0.0f,look.transform.eulerAngles.y,0.0f);
				}
			}
		} else {
			
			EnemyFireController14.isBulletFired = false;
			if (isEnemyStopped == true) {
				isEnemyStopped = false;
				transform.GetComponent<charterscript3>().enabled=true;
				pistol.transform.localPosition = new Vector3(-0.086f, 0.898f, 0.04f);
				pistol.transform.localEulerAngles = new Vector3( -17.09338f,-20.46838f,72.46f);
				transform.GetComponent<Animator>().Play("walk");
			}
		}
	}
	void OnDestroy (){
	}
	
	
	IEnumerator walkAgain() {
		yield return new WaitForSeconds (1.0f);
		if (transform.GetComponent<charterscript3>().enabled) {
			transform.GetComponent<Animator>().Play("walk");
			fireController1.isReacting = false;
		}
	}
}
