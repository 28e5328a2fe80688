/*
 * Repeats a spawn cycle: when static chunkschk is true, Update clears it, clones Missile at
 * MissilePos and starts BulletsFake, which sets it true again after 2.5 scaled seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class chunks1 : MonoBehaviour
{
    public GameObject Missile;
    public GameObject MissilePos;
    /// <summary>
    /// The flag is static, so all instances share it and only the first Update that sees it true
    /// spawns.
    /// </summary>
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
            Destroy(bullet, 0.1f);
        }
    }

    IEnumerator BulletsFake()
    {
        yield return new WaitForSeconds(2.5f);


        chunkschk = true;
    }
}
