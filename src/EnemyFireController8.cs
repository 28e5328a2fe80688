/*
 * Fires a homing missile for the EnemyAttack8 enemy whenever the static isBulletFired flag is
 * true. Update spawns the muzzle effect and missile at bulletPos, destroys the missile after 0.25
 * s and clears the flag, then homes the live missile on the EnemyAttack8 hero every frame.
 * ChkFalse plays idle2 on nc, then clears EnemyAttack8.bulletnew about 2.8 s after the shot.
 * Player triggers cost 0.02 health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFireController8 : MonoBehaviour {
	public Material newMaterial;
	public static bool isBulletFired;

	public GameObject bullet;     // Enemy bullet....!
	public GameObject Missile; 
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


		if (isBulletFired) { 
			chunks2 = Instantiate (effect2,bulletPos.transform.position,bulletPos.transform.rotation);
			bullet = Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			
			if (bullet) {
				Destroy (bullet, 0.25f);
			}
			StartCoroutine("ChkFalse");
			
			// Clearing the flag here keeps later frames from spawning a second missile for the
			// same raise.
			isBulletFired = false;
		}
				
		if (bullet) {
			// Unity compares a destroyed object equal to null, so this check ends the homing once
			// the 0.25 s lifetime expires.
			bullet.transform.position = Vector3.MoveTowards (bullet.transform.position,  transform.GetComponent<EnemyAttack8>().hero.transform.position, 2f);
		}
	}

	//......After a bullet shoot.........!
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			TimeController1.playerMinHealt = TimeController1.playerMinHealt - .02f;
			chunks = Instantiate(effect, transform.position, transform.rotation);
		}
	}

	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds(.8f);
		nc.GetComponent<Animator> ().Play ("idle2");
		yield return new WaitForSeconds (2f);
		EnemyAttack8.bulletnew = false;
	}

	IEnumerator againidle()
	{
		yield return new WaitForSeconds(.1f);
		nc.GetComponentInChildren <LineRenderer> ().enabled = true;
		nc.GetComponentInChildren<TargetDefiner1> ().enabled = true;
	}
}
