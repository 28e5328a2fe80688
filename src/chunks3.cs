/*
 * Spawns a Missile clone at MissilePos every 3 scaled seconds while the cycle runs; the clone
 * never moves and lasts about 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class chunks3 : MonoBehaviour
{
    public GameObject Missile;
    public GameObject MissilePos;
    public static bool chunkschk;
    GameObject bullet;

    // Use this for initialization
    void Start()
    {
        // Start clears the flag, so the cycle runs only once it becomes true, and inside this
        // class only BulletsFake sets it.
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
        yield return new WaitForSeconds(3);


        chunkschk = true;
    }
}
