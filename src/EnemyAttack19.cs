/*
 * Switches an enemy between walking and a stopped firing pose based on its distance to the hero.
 * In range, an Enemy-tagged object raises EnemyFireController19.isBulletFired once and disables
 * charterscript3. Out of range, the flag drops and walking resumes. walkAgain replays the walk
 * animation a second after fireController1.isReacting is seen.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack19 : MonoBehaviour {

	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	Animation anim;
	public static bool bulletnew;
	public static bool isEnemyStopped;
	public AudioClip enemyfiresound;
	float speed = 2;
	/// <summary>
	/// Also static, so every instance reads whichever distance was written last; it starts at 0,
	/// which counts as in range.
	/// </summary>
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
		if (distance <= 25) {
			
			
			if (bulletnew == false) {
				// Set before the tag check; within this class only Start clears it.
				bulletnew = true;
				if (transform.tag == "Enemy") {
					EnemyFireController19.isBulletFired = true;
					isEnemyStopped = true;

					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);

					transform.GetComponent<charterscript3>().enabled=false;
					
					pistol.transform.localPosition = new Vector3(0.00036f, 0.00064f, 0.00178f);
					pistol.transform.localEulerAngles = new Vector3( -60.59177f,       79.51473f,      -57.75601f);
					
					transform.GetComponent<Animator>().Play("hit");
					gun.transform.eulerAngles = new Vector3(0.0f,look.transform.eulerAngles.y,0.0f);
				}
			}
		} else {
			
			EnemyFireController19.isBulletFired = false;
			if (isEnemyStopped == true) {
				isEnemyStopped = false;
				transform.GetComponent<charterscript3>().enabled=true;
				pistol.transform.localPosition = new Vector3(-0.086f, -4e-05f, 0.00087f);
				pistol.transform.localEulerAngles = new Vector3(-55.63068f,      100.1741f,      -21.59973f);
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
