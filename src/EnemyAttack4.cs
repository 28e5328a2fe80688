/*
 * Switches one enemy between walking and firing based on its distance to the hero. Within 25 units
 * it sets the static bulletnew latch once, raises EnemyFireController4.isBulletFired, stops
 * charterscript3, moves the pistol into a firing pose and plays "hit". Beyond that range it lowers
 * the flag and, if the enemy was stopped, restores the walk pose. A coroutine also resumes walking
 * after fireController1.isReacting is set.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack4 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	private Animation anim;
	private float speed = 2.0f;	
    /// <summary>
    /// Static, so every EnemyAttack4 instance shares one latch, and within this class only Start
    /// clears it.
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
	/// Also static: if hero is unset, the range check uses whatever distance any instance last
	/// wrote.
	/// </summary>
	static float distance = 0;
	void Update()
    {
    if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (fireController1.isReacting) {
			// A new coroutine starts on every frame that the shared flag stays true.
			StartCoroutine ("walkAgain");
		}
		if (distance <= 25.0f) {
			print ("entered");
            if (!bulletnew)
            {
                bulletnew = true;
                if (transform.tag == "Enemy")
                {
                    EnemyFireController4.isBulletFired = true;
                    isEnemyStopped = true;
                    GetComponent<AudioSource>().clip = enemyfiresound;
                    GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
                    transform.GetComponent<charterscript3>().enabled = false;
                    
                    pistol.transform.localPosition = new Vector3(0.0009f, 0.0119f, -0.0001f);
                    pistol.transform.localEulerAngles = new Vector3(-12.92154f, 107.8933f, -82.84293f);
                    transform.GetComponent<Animator>().Play("hit");
                    gun.transform.eulerAngles = new Vector3(0, look.transform.eulerAngles.y, 0);
                }
            }
            
		}

	else
        {
            EnemyFireController4.isBulletFired = false;
            if (isEnemyStopped)
            {
                isEnemyStopped = false;
				    transform.GetComponent<charterscript3>().enabled = true;
                
                    pistol.transform.localPosition = new Vector3(-0.00022f, 0.01198f, 0.00171f);
                    pistol.transform.localEulerAngles = new Vector3(2.874872f, 9.904652f, -85.50836f);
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
			// Clearing the shared flag stops further coroutines from starting; while
			// charterscript3 is disabled, the flag stays set.
			fireController1.isReacting = false;
		}

	}
}
