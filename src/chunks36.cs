/*
 * Spawns a stationary Missile clone at MissilePos whenever static chunkschk is true, then lets
 * BulletsFake set the flag again three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class chunks36 : MonoBehaviour
{
    public GameObject Missile;
    public GameObject MissilePos;
    public static bool chunkschk;
    GameObject bullet;

    // Use this for initialization
    void Start()
    {
        chunkschk = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (chunkschk == true)
        {
            chunkschk = false;
            bullet = Instantiate(Missile, MissilePos.transform.position, MissilePos.transform.rotation);
            StartCoroutine("BulletsFake");
        }

        if (bullet)
        {

            Destroy(bullet, 0.1f);
        }
    }

    IEnumerator BulletsFake()
    {
        // Scaled time: with Time.timeScale at 0 this wait never finishes and spawning stops.
        yield return new WaitForSeconds(3);


        chunkschk = true;
    }
}
