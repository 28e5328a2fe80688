/*
 * Switches an enemy between walking and a stopped firing pose based on its distance to the hero.
 * In range, an Enemy-tagged object raises EnemyFireController10.isBulletFired once and disables
 * charterscript3. Out of range, the flag drops and walking resumes. walkAgain replays the walk
 * animation a second after fireController1.isReacting is seen.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack10 : MonoBehaviour {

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
			StartCoroutine("walkAgain");
		}
		// Inclusive: a hero 25 units away fires, one 25.1 away walks.
		if (distance <= 25) {
			
			
			if (bulletnew == false) {
				// Set before the tag check; within this class only Start clears it.
				bulletnew = true;
				if (transform.tag == "Enemy") {
					EnemyFireController10.isBulletFired = true;
					isEnemyStopped = true;

					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);

					transform.GetComponent<charterscript3>().enabled=false;
					
					pistol.transform.localPosition = new Vector3(-5e-05f, 0.00167f, 0.00031f);
					pistol.transform.localEulerAngles = new Vector3( -22.52084f,-67.43988f,67.55463f);
					
					transform.GetComponent<Animator>().Play("hit");
					gun.transform.eulerAngles = new Vector3(0.0f,look.transform.eulerAngles.y,0.0f);
				}
			}
		} else {
			
			EnemyFireController10.isBulletFired = false;
			if (isEnemyStopped == true) {
				isEnemyStopped = false;
				transform.GetComponent<charterscript3>().enabled=true;
				pistol.transform.localPosition = new Vector3(-0.0003f, 0.00254f, 0.00042f);
				pistol.transform.localEulerAngles = new Vector3( 8.465181f,-8.0802f,92.18356f);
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
