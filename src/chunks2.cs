/*
 * Fires Missile clones from MissilePos every 2.5 scaled seconds once static chunkschk is true.
 * Each clone slides 1 unit forward per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class chunks2 : MonoBehaviour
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
            bullet.transform.Translate(Vector3.forward * 1);
            // This runs every frame while the clone exists, but the first call, made on its spawn
            // frame, already sets its life to about 0.1 s.
            Destroy(bullet, 0.1f);
        }
    }

    IEnumerator BulletsFake()
    {
        yield return new WaitForSeconds(2.5f);


        chunkschk = true;
    }
}
