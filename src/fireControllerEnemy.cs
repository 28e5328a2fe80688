/*
 * Spawns the chunks prefab at bulletPos near the end of each loop of the current Animator state
 * while isAttack1 is set, at most once per fireRate seconds.
 */
using UnityEngine;
using System.Collections;

public class fireControllerEnemy : MonoBehaviour {
	public bool isBulletFired;
	public GameObject bulletclones;
	public GameObject bullets;
	public GameObject chunks;
	public GameObject chunksclone;
	public GameObject bullethit;
	public GameObject bullethitclone;
	public Transform bulletPos;
	public int fireRate;
	// Use this for initialization
	void Start () {
		isBulletFired = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.GetComponent<Animator> ().GetBool ("isAttack1")) 
		{
			// normalizedTime % 1 is the progress within the current loop, so 0.95 means the last 5
			// percent of each cycle on layer 0.
			if(transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime % 1 >= 0.95f)
			{
			if(isBulletFired == false && TimeController.isGamePaused == false)
           	StartCoroutine(shoot());
			}
			
		}
	}
	/// <summary>
	/// isBulletFired blocks further shots until the wait ends; with fireRate 2, the next spawn can
	/// come 2 seconds later. Each chunks clone is destroyed after 1 second.
	/// </summary>
	IEnumerator shoot()
	{
		print("isBulletFired = " + isBulletFired);
		isBulletFired = true;
		chunksclone = Instantiate(chunks, bulletPos.transform.position, bulletPos.transform.rotation);
		Destroy(chunksclone,1);
		yield return new WaitForSeconds(fireRate);
		isBulletFired = false;
	}
}
