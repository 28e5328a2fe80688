/*
 * Clones Missile at MissilePos on a 3-second cycle driven by the static chunkschk flag. Each clone
 * stays in place and is destroyed about 0.1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class chunks35 : MonoBehaviour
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
        // The flag is cleared before spawning, so each true value yields exactly one clone.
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
