/*
 * Moves one enemy between a walking state and a firing state according to how far it is from the
 * hero. Inside 25 units it takes the static bulletnew latch once, signals
 * EnemyFireController5.isBulletFired, plays the fire sound, disables charterscript3, moves the
 * pistol into its firing pose and plays "hit". Outside that range it clears the signal and undoes
 * the firing state if isEnemyStopped is set.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack5 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	private Animation anim;
	private float speed = 2.0f;	
    /// <summary>
    /// Shared by all EnemyAttack5 instances; the only reset in this class is in Start.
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
	/// Shared static: when hero is null, the check below reuses the last distance any instance
	/// stored.
	/// </summary>
	static float distance = 0;
	void Update()
    {
    if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (fireController1.isReacting) {
			// Runs once per frame while fireController1.isReacting is true, so several coroutines
			// can be waiting at once.
			StartCoroutine ("walkAgain");
		}
		if (distance <= 25.0f) {
			print ("entered");
            if (!bulletnew)
            {
                bulletnew = true;
                if (transform.tag == "Enemy")
                {
                    EnemyFireController5.isBulletFired = true;
                    isEnemyStopped = true;
                    GetComponent<AudioSource>().clip = enemyfiresound;
                    GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
                    transform.GetComponent<charterscript3>().enabled = false;
                    
                    pistol.transform.localPosition = new Vector3(0.0006339127f, 0.005141723f, -0.0004582525f);
                    pistol.transform.localEulerAngles = new Vector3(-17.83865f, -17.99319f, 78.26665f);
                    transform.GetComponent<Animator>().Play("hit");
                    gun.transform.eulerAngles = new Vector3(0, look.transform.eulerAngles.y, 0);
                }
            }
            
		}

	else
        {
            EnemyFireController5.isBulletFired = false;
            if (isEnemyStopped)
            {
                isEnemyStopped = false;
				    transform.GetComponent<charterscript3>().enabled = true;
                
                    pistol.transform.localPosition = new Vector3(0.00044f, 0.00483f, 0.00015f);
                    pistol.transform.localEulerAngles = new Vector3(5.699077f, 2.597057f, 69.15428f);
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
			// The flag is cleared only when movement is enabled, so it stays raised during the
			// firing pose.
			fireController1.isReacting = false;
		}

	}
}
