/*
 * Fires one homing missile whenever the shared static isBulletFired flag is true. Update spawns
 * the missile and a muzzle effect at bulletPos, schedules the missile's destruction, clears the
 * flag and starts ChkFalse. While the missile exists, each frame moves it toward the hero held by
 * the EnemyAttack6 on the same object. ChkFalse later plays idle2 on nc and clears
 * EnemyAttack6.bulletnew. Trigger contact with the Player costs 0.02 health and spawns an impact
 * effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFireController6 : MonoBehaviour {
	public Material newMaterial;
	public static bool isBulletFired;

	public GameObject bullet;     // Enemy bullet....!
	public GameObject Missile;     // Enemy bullet....!
	public  GameObject chunks;
	public GameObject effect;
	
	public GameObject chunks2;
	public GameObject effect2;

	
	public GameObject chunks3;
	public GameObject effect3;
	public static int enemyLifeCount = 0;
	public GameObject nc;
	public Transform bulletPos;


	public static bool bulletnew;
	bool check;

	// Use this for initialization
	void Start () {
		check = false;
		bulletnew = false;
	}
	
	// Update is called once per frame
	void Update () {

		// The flag is static, so the first instance whose Update sees it fires and clears it, and
		// the other instances see false.
		if (isBulletFired) { 
			bullet = Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			chunks2 = Instantiate (effect2,bulletPos.transform.position,bulletPos.transform.rotation);

			if (bullet) {
				Destroy (bullet, 0.25f);
			}
			StartCoroutine("ChkFalse");
			
			isBulletFired = false;
		}
		
		if (bullet) {
				bullet.transform.position = Vector3.MoveTowards (bullet.transform.position,  transform.GetComponent<EnemyAttack6>().hero.transform.position, 2f);
		}
	}

	//......After a bullet shoot.........!
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			print ("Player is fired......!");
			TimeController1.playerMinHealt = TimeController1.playerMinHealt - .02f;
			chunks = Instantiate(effect, transform.position, transform.rotation);
		}
	}

	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds(.8f);
		nc.GetComponent<Animator> ().Play ("idle2");
		yield return new WaitForSeconds (2f);
		EnemyAttack6.bulletnew = false;
	}

	IEnumerator againidle()
	{
		yield return new WaitForSeconds(.1f);
		nc.GetComponentInChildren <LineRenderer> ().enabled = true;
		nc.GetComponentInChildren<TargetDefiner1> ().enabled = true;
	}
}
