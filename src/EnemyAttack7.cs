/*
 * Toggles an enemy between firing and walking from its distance to the hero. When that distance is
 * 25 units or less and the static bulletnew latch is free, it takes the latch and raises
 * EnemyFireController7.isBulletFired. It also plays the fire sound, halts charterscript3, sets the
 * firing pistol pose, plays "hit" and yaws the gun to look. Farther away it lowers the flag and
 * restores walking once.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack7 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	private Animation anim;
	private float speed = 2.0f;	
    private float speed2;
    /// <summary>
    /// One static latch for every EnemyAttack7 instance; Start is its only reset in this class.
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
	/// Static, so an instance without a hero compares against another instance's last distance.
	/// </summary>
	static float distance = 0;
	void Update()
    {
    if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (fireController1.isReacting) {
			// One coroutine is started per frame while the flag holds.
			StartCoroutine ("walkAgain");
		}
		if (distance <= 25.0f) {
			
            if (!bulletnew)
            {
                // Taken before the tag test, so a non-"Enemy" object uses up the latch without
                // firing.
                bulletnew = true;
                if (transform.tag == "Enemy")
                {
                    EnemyFireController7.isBulletFired = true;
                    isEnemyStopped = true;
                    GetComponent<AudioSource>().clip = enemyfiresound;
                    GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
                    transform.GetComponent<charterscript3>().enabled = false;
                    
                    pistol.transform.localPosition = new Vector3(-0.077f, 1.099f, -0.13f);
                    pistol.transform.localEulerAngles = new Vector3(-28.56314f, 54.27119f, -89.73816f);
                    transform.GetComponent<Animator>().Play("hit");
                    gun.transform.eulerAngles = new Vector3(0, look.transform.eulerAngles.y, 0);
                }
            }
            
		}

	else
        {
            EnemyFireController7.isBulletFired = false;
            if (isEnemyStopped)
            {
                isEnemyStopped = false;
				    transform.GetComponent<charterscript3>().enabled = true;
                
                    pistol.transform.localPosition = new Vector3(0.024f, 1.076f, 0.121f);
                    pistol.transform.localEulerAngles = new Vector3(7.069401f, 19.60912f, -73.28036f);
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
			// The shared reaction flag is lowered only when movement is already enabled.
			fireController1.isReacting = false;
		}

	}
}
