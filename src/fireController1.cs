/*
 * Handles the player's shooting and the damage it does to tagged targets. Update spawns effect2,
 * plays shotSound and instantiates Missile whenever the static isBulletFired flag is raised.
 * OnCollisionEnter counts hits in the static enemyLifeCount for the object held in hitEnemy. Each
 * hit recolors one part under the target's first child with newMaterial and sets isReacting. The
 * last hit, the sixth for "Boss" and the third for "Enemy", counts a kill, hides those parts,
 * disables the target's scripts and collider, plays "run" and destroys the target 4 s later. The
 * EnemyAttack scripts read isReacting to resume walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class fireController1 : MonoBehaviour {
    public static bool isBulletFired;
    public static bool walker;
public static GameObject deadEnemy;
    /// <summary>
    /// A static hit counter shared by all targets; it applies to whichever object hitEnemy holds.
    /// </summary>
    public static int enemyLifeCount = 0;
    public static GameObject hitEnemy;
    public GameObject bullet;
    public GameObject Missile;
    public GameObject chunks;
    public GameObject effect;
    public GameObject chunks2;
    public GameObject effect2;
    public GameObject chunks3;
    public GameObject effect3;
    public Transform bulletPos;
    public AudioClip shotSound;
public static bool isReacting;
    public Material  newMaterial;
        void Start () {
        // Start clears the shared flags, so each new instance resets them for every reader.
        isReacting = false;
        walker = false;
    }
        void Update () {
        if (isBulletFired)
        {
            chunks2 = Instantiate(effect2, transform.position, transform.rotation);
                GetComponent<AudioSource>().PlayOneShot(shotSound);
            bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation);
            // Cleared right away so that one raise spawns one Missile.
            isBulletFired = false;   
        }
        if(bullet)
        {
        }

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "Boss")
        {
            print("Enemy is fired......!");
            chunks = Instantiate(effect, transform.position, transform.rotation);
                // Hitting a different object restarts the count. Hits A, A, B give B a count of 1;
                // a further hit on A gives A a count of 1 again and recolors A's part 0 a second
                // time.
                if (hitEnemy != col.gameObject) enemyLifeCount = 0;
                enemyLifeCount++;
                // The stages are separate ifs, not else-ifs. When an else bumps the count, the
                // next stage runs in the same call.
                if (enemyLifeCount == 1)
                {
                    if (col.transform.GetChild(0).transform.GetChild(0).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        isReacting = true;
                        // The nth hit on a boss recolors child n-1 of its first child; for
                        // example, the third hit paints GetChild(0).GetChild(2).
                        col.transform.GetChild(0).transform.GetChild(0).GetComponent<MeshRenderer>().material = newMaterial;
                    }
                    else
                    {
                        enemyLifeCount = 2;
                    }
                }
                if (enemyLifeCount == 2)
                {
                if (col.transform.GetChild(0).transform.GetChild(1).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        isReacting = true;
                        col.transform.GetChild(0).transform.GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;
                    }
                    else
                    {
                        enemyLifeCount = 3;

                    }
                }

                if (enemyLifeCount == 3)
                {
                if (col.transform.GetChild(0).transform.GetChild(2).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        isReacting = true;
                        col.transform.GetChild(0).transform.GetChild(2).GetComponent<MeshRenderer>().material = newMaterial;
                }
                    else
                    {
                        enemyLifeCount = 4;

                    }
                }
                if (enemyLifeCount == 4)
                {
                if (col.transform.GetChild(0).transform.GetChild(3).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        isReacting = true;
                        col.transform.GetChild(0).transform.GetChild(3).GetComponent<MeshRenderer>().material = newMaterial;
                }
                    else
                    {
                        enemyLifeCount = 5;

                    }
                }
                if (enemyLifeCount == 5)
                {
                if (col.transform.GetChild(0).transform.GetChild(4).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        isReacting = true;
                        col.transform.GetChild(0).transform.GetChild(4).GetComponent<MeshRenderer>().material = newMaterial;
                }
                    else 
                    {
                        enemyLifeCount = 6;

                    }
                }
                // On the sixth hit the count goes back to 0, while hitEnemy still holds the dying
                // object.
                if (enemyLifeCount == 6)
                {
                  
                        enemyLifeCount = 0;
                        // Adds one kill to TimeController1.enemyCounter for each target finished.
                        TimeController1.enemyCounter++;
                col.transform.GetChild(0).gameObject.SetActive(false);

                col.gameObject.GetComponent<charterscript3>().enabled = false;
                col.gameObject.GetComponent<MapMarker>().isActive = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<Animator>().Play("run");
                // Every MonoBehaviour on the target is disabled, so its own scripts stop during
                // the 4 s before Destroy removes it.
                List<Component> components = new List<Component>();
                col.gameObject.GetComponents(typeof(MonoBehaviour), components);
                foreach (MonoBehaviour comp in components)
                    comp.enabled = false;
                Destroy(col.gameObject, 4f);
                    

                }
                




        }
        // Regular enemies take three hits: the first two recolor parts 0 and 1 and play "attack",
        // and the third runs the same teardown as a boss.
        if (col.collider.tag == "Enemy")
        {
            print("Enemy is fired......!");
            chunks = Instantiate(effect, transform.position, transform.rotation);
            if (hitEnemy != col.gameObject) enemyLifeCount = 0;
            enemyLifeCount++;
            if (enemyLifeCount == 1)
            {
                if (col.transform.GetChild(0).transform.GetChild(0).gameObject)
                {
                    hitEnemy = col.gameObject;
                    col.gameObject.GetComponent<Animator>().Play("attack");
                    isReacting = true;
                    col.transform.GetChild(0).transform.GetChild(0).GetComponent<MeshRenderer>().material = newMaterial;
                }
                else
                {
                    enemyLifeCount = 2;
                }
            }
                if (enemyLifeCount == 2)
                {
                if (col.transform.GetChild(0).transform.GetChild(1).gameObject)
                    {
                        hitEnemy = col.gameObject;
                        col.gameObject.GetComponent<Animator>().Play("attack");
                        isReacting = true;
                        col.transform.GetChild(0).transform.GetChild(1).GetComponent<MeshRenderer>().material = newMaterial;
                    }
                    else
                    {
                        enemyLifeCount = 3;

                    }
                }


                if (enemyLifeCount == 3)
                {
                    enemyLifeCount = 0;
                    TimeController1.enemyCounter++;
                col.transform.GetChild(0).gameObject.SetActive(false);

                col.gameObject.GetComponent<MapMarker>().isActive = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<Animator>().Play("run");
                List<Component> components = new List<Component>();
                col.gameObject.GetComponents(typeof(MonoBehaviour), components);
                foreach (MonoBehaviour comp in components)
                    comp.enabled = false;
                Destroy(col.gameObject, 4f);

                }




        }
    }

    /// <summary>
    /// Destroys the given object after 2 s, unlike the 4 s delay that OnCollisionEnter passes to
    /// Destroy.
    /// </summary>
    IEnumerator enemydie(GameObject enemy)
    {
        yield return new WaitForSeconds(2f);
        Destroy(enemy);

    }
}
