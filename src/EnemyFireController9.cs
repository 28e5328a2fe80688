/*
 * Fires a homing missile for the EnemyAttack9 enemy whenever the static isBulletFired flag is
 * true. Update spawns the muzzle effect and missile at bulletPos, destroys the missile after 0.25
 * s, clears the flag and starts ChkFalse. The live missile moves up to 2 units per frame toward
 * the EnemyAttack9 hero. ChkFalse returns nc to idle2 and clears EnemyAttack9.bulletnew. Trigger
 * contact with the Player lowers health and spawns an impact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFireController9 : MonoBehaviour {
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
				Destroy (bullet, 0.25f);
			}
			StartCoroutine("ChkFalse");
			
			isBulletFired = false;
		}
		
		if (bullet) {
			bullet.transform.position = Vector3.MoveTowards (bullet.transform.position,  transform.GetComponent<EnemyAttack9>().hero.transform.position, 2f);
		}
	}

	//......After a bullet shoot.........!
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player"){
			print ("Player is fired......!");
			// Each trigger entry subtracts 0.02, so 0.50 becomes 0.48, and three entries remove
			// 0.06.
			TimeController1.playerMinHealt = TimeController1.playerMinHealt - .02f;
			chunks = Instantiate(effect, transform.position, transform.rotation);
		}
	}

	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds(.8f);
		nc.GetComponent<Animator> ().Play ("idle2");
		yield return new WaitForSeconds (2f);
		// This runs about 2.8 s after the shot, the 0.8 s wait plus the 2 s wait.
		EnemyAttack9.bulletnew = false;
	}

	IEnumerator againidle()
	{
		yield return new WaitForSeconds(.1f);
		nc.GetComponentInChildren <LineRenderer> ().enabled = true;
		nc.GetComponentInChildren<TargetDefiner1> ().enabled = true;
	}
}
