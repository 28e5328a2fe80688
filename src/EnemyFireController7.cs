/*
 * Fires a homing missile for the EnemyAttack7 enemy each time the static isBulletFired flag is
 * true. Update spawns the muzzle effect and missile at bulletPos, then clears the flag so each
 * raise gives one shot. The missile lives 0.25 s and homes on the EnemyAttack7 hero meanwhile.
 * ChkFalse plays idle2 on nc after 0.8 s and clears EnemyAttack7.bulletnew 2 s later. Player
 * triggers lower TimeController1.playerMinHealt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFireController7 : MonoBehaviour {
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

		if (isBulletFired) { 
			chunks2 = Instantiate (effect2,bulletPos.transform.position,bulletPos.transform.rotation);
			bullet = Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			
			if (bullet) {
				// After destruction the reference compares equal to null, so the homing step below
				// stops by itself.
				Destroy (bullet, 0.25f);
			}
			StartCoroutine("ChkFalse");
			
			isBulletFired = false;
		}
		
		if (bullet) {
			// Each frame's step is capped at 2 units and never overshoots: from 5 units away the
			// missile is 3 away after one frame and 1 after two, then arrives.
			bullet.transform.position = Vector3.MoveTowards (bullet.transform.position,  transform.GetComponent<EnemyAttack7>().hero.transform.position, 2f);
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
		EnemyAttack7.bulletnew = false;
	}

	IEnumerator againidle()
	{
		yield return new WaitForSeconds(.1f);
		nc.GetComponentInChildren <LineRenderer> ().enabled = true;
		nc.GetComponentInChildren<TargetDefiner1> ().enabled = true;
	}
}
