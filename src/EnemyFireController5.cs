/*
 * Turns each raise of the static isBulletFired flag into one missile and an effect2 burst at
 * bulletPos, and lowers shared player health by 0.02 on trigger contact. The missile chases
 * EnemyAttack5's hero until it is destroyed 0.25 s later. ChkFalse restores idle2 on nc and clears
 * EnemyAttack5.bulletnew 2.8 s after the shot.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController5 : MonoBehaviour
{


	public Material newMaterial;
	public static bool isBulletFired;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks;
	public GameObject effect;
	public GameObject chunks2;
	public GameObject effect2;
	public GameObject chunks3;
	public GameObject effect3;
	public GameObject nc;
	public Transform bulletPos;
	public static bool bulletnew;
	private bool check;


	// Use this for initialization
	void Start()
	{

		check = false;
		// Static, so each instance's Start resets it for all instances.
		bulletnew = false;
	}

	// Update is called once per frame
	void Update()
	{



		if (isBulletFired) {

			bullet = Instantiate (Missile, bulletPos.position, bulletPos.rotation);
			this.chunks2 = Instantiate (effect2, this.bulletPos.transform.position, this.bulletPos.transform.rotation);

			if (bullet) {                        


				Destroy (bullet, 0.25f); 

			}           
			StartCoroutine ("ChkFalse");
			isBulletFired = false;
		} 
		if (bullet) {
			// Moves up to 2 units per frame; once the missile is destroyed, bullet tests false and
			// movement ends.
			bullet.transform.position = Vector3.MoveTowards (bullet.transform.position, transform.GetComponent<EnemyAttack5> ().hero.transform.position, 2f);
		}


	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")  
		{                 

			print ("Player is fired......!");

			TimeController1.playerMinHealt = TimeController1.playerMinHealt - 0.02f;

			this.chunks = Instantiate (effect, transform.position, transform.rotation);
		}

	}



	IEnumerator ChkFalse()
	{

		yield return new WaitForSeconds (.8f);
		nc.GetComponent<Animator> ().Play ("idle2");
		yield return new WaitForSeconds (2);
		// Resets EnemyAttack5's flag after the combined 0.8 s and 2 s waits.
		EnemyAttack5.bulletnew = false;
	}
	IEnumerator againidle ()
	{
		yield return new WaitForSeconds (.1f);

		this.nc.GetComponentInChildren<LineRenderer> ().enabled = true;
		this.nc.GetComponentInChildren<TargetDefiner1> ().enabled = true;
	}

	public static int enemyLifeCount=0;

}
