/*
 * Controls when this enemy stops to fire and when it resumes walking, measured against a 25-unit
 * range from the hero. Entering range with the static bulletnew latch free raises
 * EnemyFireController9.isBulletFired. It also plays the fire sound, disables charterscript3, sets
 * the pistol's firing pose and plays "hit". Leaving range lowers the flag and, if isEnemyStopped
 * is set, re-enables charterscript3 with the walk pose and "walk".
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack9 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	private Animation anim;
	private float speed = 2.0f;	
    /// <summary>
    /// A single latch shared by every EnemyAttack9; only Start in this class sets it back to false.
    /// </summary>
    public static bool bulletnew;
    public static bool isEnemyStopped;
    public AudioClip enemyfiresound;
	void Start()
	{
		bulletnew = false;
		isEnemyStopped=false;
	}

	/// <summary>
	/// Static, so if hero is null the check falls back on whichever instance last wrote a distance.
	/// </summary>
	static float distance = 0;
	void Update()
    {
    if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (fireController1.isReacting) {
			// Repeats every frame while fireController1.isReacting is true.
			StartCoroutine ("walkAgain");
		}
		if (distance <= 25.0f) {
			
            if (!bulletnew)
            {
                // The latch is set even when the tag is not "Enemy", so such an object never fires
                // and stays latched.
                bulletnew = true;
                if (transform.tag == "Enemy")
                {
                    EnemyFireController9.isBulletFired = true;
                    isEnemyStopped = true;
                    GetComponent<AudioSource>().clip = enemyfiresound;
                    GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
                    transform.GetComponent<charterscript3>().enabled = false;
                    
                    pistol.transform.localPosition = new Vector3(0.00007990515f, 0.002609686f, 0.000000232365f);
                    pistol.transform.localEulerAngles = new Vector3(-2.268127f, -12.58752f, 87.93334f);
                    transform.GetComponent<Animator>().Play("hit");
                    gun.transform.eulerAngles = new Vector3(0, look.transform.eulerAngles.y, 0);
                }
            }
            
		}

	else
        {
            EnemyFireController9.isBulletFired = false;
            if (isEnemyStopped)
            {
                isEnemyStopped = false;
				    transform.GetComponent<charterscript3>().enabled = true;
                
                    pistol.transform.localPosition = new Vector3(-0.0003f, 0.00254f, 0.00042f);
                    pistol.transform.localEulerAngles = new Vector3(8.465181f, -8.0802f, 92.18356f);
                    transform.GetComponent<Animator>().Play("walk");
            }
        }
    }
	void OnDestroy()
	{
	}
	IEnumerator walkAgain()
	{
		yield return new WaitForSeconds (1f);
		if (transform.GetComponent<charterscript3> ().enabled) {
			transform.GetComponent<Animator> ().Play ("walk");
			// Resetting the shared flag waits until the enemy is walking-enabled again.
			fireController1.isReacting = false;
		}

	}
}
