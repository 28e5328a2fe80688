/*
 * Makes an enemy stop and fire when the hero comes within 25 units, and walk again when the hero
 * leaves that range. Firing happens only once per static bulletnew latch. It raises
 * EnemyFireController6.isBulletFired, disables charterscript3, repositions the pistol, plays "hit"
 * and turns the gun to look's yaw. Leaving range lowers that flag and restores charterscript3, the
 * walk pose and "walk" if isEnemyStopped was set.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack6 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject pistol;
	public GameObject look;
	private Animation anim;
	private float speed = 2.0f;	
    /// <summary>
    /// Static latch shared across EnemyAttack6 instances; in this class it returns to false only in
    /// Start.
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
	/// Static, so with hero unset the comparison uses the distance last written by any instance.
	/// </summary>
	static float distance = 0;
	void Update()
    {
    if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (fireController1.isReacting) {
			// Started again each frame the shared reaction flag stays true.
			StartCoroutine ("walkAgain");
		}
		if (distance <= 25.0f) {
			
            if (!bulletnew)
            {
                // The latch is set before the tag test, so an object not tagged "Enemy" latches
                // without firing.
                bulletnew = true;
                if (transform.tag == "Enemy")
                {
                    EnemyFireController6.isBulletFired = true;
                    isEnemyStopped = true;
                    GetComponent<AudioSource>().clip = enemyfiresound;
                    GetComponent<AudioSource>().PlayOneShot(enemyfiresound);
                    transform.GetComponent<charterscript3>().enabled = false;
                    
                    pistol.transform.localPosition = new Vector3(0.00174f, 0.00101f, 0.0007f);
                    pistol.transform.localEulerAngles = new Vector3(-85.05164f, 13.95229f, 66.54491f);
                    transform.GetComponent<Animator>().Play("hit");
                    gun.transform.eulerAngles = new Vector3(0, look.transform.eulerAngles.y, 0);
                }
            }
            
		}

	else
        {
            EnemyFireController6.isBulletFired = false;
            if (isEnemyStopped)
            {
                isEnemyStopped = false;
				    transform.GetComponent<charterscript3>().enabled = true;
                
                    pistol.transform.localPosition = new Vector3(-0.086f, -0.00004f, 0.00087f);
                    pistol.transform.localEulerAngles = new Vector3(-55.63068f, 100.1741f, -21.59973f);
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
			// Ends the reaction for all readers of the shared flag, but only once charterscript3
			// is running again.
			fireController1.isReacting = false;
		}

	}
}
