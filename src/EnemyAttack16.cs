/*
 * Switches an enemy between walking and a stopped firing pose based on its distance to the hero.
 * In range, an Enemy-tagged object raises EnemyFireController16.isBulletFired once and disables
 * charterscript3. Out of range, the flag drops and walking resumes. walkAgain replays the walk
 * animation a second after fireController1.isReacting is seen.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack16 : MonoBehaviour {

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
					EnemyFireController16.isBulletFired = true;
					isEnemyStopped = true;

					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);

					transform.GetComponent<charterscript3>().enabled=false;
					
					pistol.transform.localPosition = new Vector3(0.0002f, 0.004f, 9e-05f);
					pistol.transform.localEulerAngles = new Vector3(-21.24609f, -52.27524f,  90.05244f);
					
					transform.GetComponent<Animator>().Play("hit");
					gun.transform.eulerAngles = new Vector3(0.0f,look.transform.eulerAngles.y,0.0f);
				}
			}
		} else {
			
			EnemyFireController16.isBulletFired = false;
			if (isEnemyStopped == true) {
				isEnemyStopped = false;
				transform.GetComponent<charterscript3>().enabled=true;
				pistol.transform.localPosition = new Vector3( 0.00044f, 0.00483f, 0.00015f );
				pistol.transform.localEulerAngles = new Vector3(  5.699077f,        2.597057f,       69.15428f);
				transform.GetComponent<Animator>().Play("walk");
			}
		}
	}
	void OnDestroy (){
	}
	
	
	IEnumerator walkAgain() {
		yield return new WaitForSeconds (1.0f);
		// Skipped while the enemy is stopped to fire, which leaves isReacting set.
		if (transform.GetComponent<charterscript3>().enabled) {
			transform.GetComponent<Animator>().Play("walk");
			fireController1.isReacting = false;
		}
	}
}
