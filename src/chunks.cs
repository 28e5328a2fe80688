/*
 * Spawns Missile at MissilePos in a loop. Update clears the static chunkschk flag, clones one copy
 * and starts BulletsFake, which sets the flag again 2.5 scaled seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class chunks : MonoBehaviour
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
            // The clone moves 1 unit forward per frame and is removed about 0.1 seconds after it
            // spawns.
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
