/*
 * Spawns an enemy shot whenever the static isBulletFired flag is raised: an effect2 instance and a
 * Missile at bulletPos. The Missile homes on EnemyAttack's hero until it is destroyed 0.25 s
 * later. ChkFalse then plays "idle2" on nc and, 2.8 s after the shot, clears EnemyAttack.bulletnew
 * so that enemy may fire again. A Player entering this object's trigger loses 0.02 of
 * TimeController1.playerMinHealt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EnemyFireController : MonoBehaviour {
    public static int enemyLifeCount = 0;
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
    public Material newMaterial;
    void Start () {
		check = false;
        bulletnew = false;

    }
    void Update () {
        if (isBulletFired)
        {
            chunks2 = Instantiate(effect2, bulletPos.transform.position, bulletPos.transform.rotation);
            bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation);
            if (bullet)
            {
                Destroy(bullet, 0.25f);
            }
			StartCoroutine ("ChkFalse");
            // Cleared in the same frame, so one raise yields one shot from whichever instance's
            // Update runs first.
            isBulletFired = false;
            
        }
        if(bullet)
        {
            // MoveTowards moves at most 2 units per frame and is not scaled by time; for example,
            // a bullet 10 units away reaches the hero on the fifth frame.
            bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, transform.GetComponent<EnemyAttack>().hero.transform.position, 2f);
        }

    }
   void OnTriggerEnter(Collider col)
   {
        if (col.tag == "Player" )
        {
            TimeController1.playerMinHealt -= 0.02f;
            chunks = Instantiate(effect, transform.position, transform.rotation);
			
        }
    }
	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds (0.8f);
		nc.GetComponent<Animator> ().Play ("idle2");
		yield return new WaitForSeconds (2f);
        EnemyAttack.bulletnew = false;
    }
    IEnumerator againidle()
    {
        yield return new WaitForSeconds(0.1f);
        nc.GetComponentInChildren<LineRenderer>().enabled = true;
        nc.GetComponentInChildren<TargetDefiner1>().enabled = true;
    }
}
