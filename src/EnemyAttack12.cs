/*
 * Switches an enemy between walking and a stopped firing pose based on its distance to the hero.
 * In range, an Enemy-tagged object raises EnemyFireController12.isBulletFired once and disables
 * charterscript3. Out of range, the flag drops and walking resumes. walkAgain replays the walk
 * animation a second after fireController1.isReacting is seen.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack12 : MonoBehaviour {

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
		if (distance <= 25) {
			
			
			if (bulletnew == false) {
				// Set before the tag check, so a non-Enemy tag still uses up the shot; only Start
				// clears it here.
				bulletnew = true;
				if (transform.tag == "Enemy") {
					EnemyFireController12.isBulletFired = true;
					isEnemyStopped = true;

					GetComponent<AudioSource> ().clip = enemyfiresound;
					GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);

					transform.GetComponent<charterscript3>().enabled=false;
					
					pistol.transform.localPosition = new Vector3(-0.008166105f, 0.164317f, 0.02920341f);
					pistol.transform.localEulerAngles = new Vector3( 23.89211f,108.2671f,-73.29749f);
					
					transform.GetComponent<Animator>().Play("hit");
					gun.transform.eulerAngles = new Vector3(0.0f,look.transform.eulerAngles.y,0.0f);
				}
			}
		} else {
			
			// Cleared on every frame the hero is out of range.
			EnemyFireController12.isBulletFired = false;
			if (isEnemyStopped == true) {
				isEnemyStopped = false;
				transform.GetComponent<charterscript3>().enabled=true;
				pistol.transform.localPosition = new Vector3(-0.0193f, 0.1628f, 0.0136f);
				pistol.transform.localEulerAngles = new Vector3( -15.81931f,-174.5521f,-105.7586f);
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
