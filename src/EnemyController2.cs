/*
 * Drives one chasing enemy each frame. It first shows damage by swapping child materials as
 * enemylifecount drops, and replaces itself with a corpse at zero. It then measures its distance
 * to the Player-tagged hero and to the CPlayer-tagged character, and chases or attacks whichever
 * is closer and in range. Attacks are gated by the static bulletnew, shared by every instance, and
 * signalled to EnemyFireController3 through its static isBulletFired. Entering a Player trigger
 * lowers TimeController1.playerMinHealt. The static bloodscreen flag is raised for one second by
 * bscreen, and blscreen lets only one such timer run at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class EnemyController2 : MonoBehaviour
{
    GameObject cplayer;
    public float edistance;
    public float cpdistance;
    public bool reactioncheck;
    public bool deathcheck;

    public AudioClip reactsound;

    public GameObject deadcharacter;
    public GameObject hero, bullet;
    /// <summary>
    /// Static, so shared by all instances: once any enemy fires, bulletnew blocks every enemy's
    /// attack branches until some Start sets it false again.
    /// </summary>
    public static bool bulletnew, isEnemyStopped;
    NavMeshAgent newagent;
    private Animator eanimator;
    public Material newmaterial;
    /// <summary>
    /// Gate for the blood-screen timer; true means no timer is running.
    /// </summary>
    public static bool blscreen = true;

    public int enemylifecount;
    public GameObject bloodparticles;
    public static bool bloodscreen;
    public bool attackbool;
    public bool runcheck;
    public bool playercheck;

    // Use this for initialization
    void Start()
    {
        playercheck = false;
        cpdistance = 0;
        edistance = 0;
        attackbool = false;
        runcheck = false;
        cplayer = GameObject.FindWithTag("CPlayer");
        reactioncheck = false;
        deathcheck = false;
        eanimator = GetComponent<Animator>();
        newagent = GetComponent<NavMeshAgent>();
        // Because bulletnew is static, each newly started enemy re-enables attacks for all
        // enemies.
        bulletnew = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Objects tagged Enemy use a three-step damage display on children 1 to 3; any other tag
        // uses ten steps on children 0 to 9.
        if (transform.tag == "Enemy")
        {
            // Thresholds are cumulative and re-applied every frame, so at a count of 1 both child
            // 1 and child 2 hold newmaterial.
            if (enemylifecount <= 2)
            {
                transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 1)
            {
                transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 0)
            {
                // Reset to 15 first so every threshold fails afterwards. Unlike EnemyController1,
                // the death here raises both hero kill counters.
                enemylifecount = 15;
                if (deathcheck == false)
                {
                    transform.GetChild(0).GetChild(3).gameObject.GetComponent<Renderer>().material = newmaterial;
                    Instantiate(deadcharacter, this.transform.position, this.transform.rotation);
                    Destroy(this.gameObject);
                    HeroController.KilledEnemyCount = HeroController.KilledEnemyCount + 1;
                    HeroController1.KilledEnemyCount = HeroController1.KilledEnemyCount + 1;
                    deathcheck = true;

                }
            }
            if (deathcheck == true && enemylifecount == 15)
            {
                print("Enemy Life is " + enemylifecount);
                print("Enemy Dead " + deathcheck);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isReact", false);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isidle", true);
            }
        }
        else
        {
            // Example: with enemylifecount 7, children 0, 1 and 2 show newmaterial. Each further
            // point lost adds the next child, and at 0 child 9 changes and the enemy dies.
            if (enemylifecount <= 9)
            {
                transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 8)
            {
                transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 7)
            {
                transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 6)
            {
                transform.GetChild(0).GetChild(3).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 5)
            {
                transform.GetChild(0).GetChild(4).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 4)
            {
                transform.GetChild(0).GetChild(5).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 3)
            {
                transform.GetChild(0).GetChild(6).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 2)
            {
                transform.GetChild(0).GetChild(7).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 1)
            {
                transform.GetChild(0).GetChild(8).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 0)
            {
                enemylifecount = 15;
                if (deathcheck == false)
                {
                    transform.GetChild(0).GetChild(9).gameObject.GetComponent<Renderer>().material = newmaterial;
                    Instantiate(deadcharacter, this.transform.position, this.transform.rotation);
                    Destroy(this.gameObject);
                    HeroController.KilledEnemyCount = HeroController.KilledEnemyCount + 1;
                    HeroController1.KilledEnemyCount = HeroController1.KilledEnemyCount + 1;

                    deathcheck = true;

                }
            }
            if (deathcheck == true && enemylifecount == 15)
            {
                print("Enemy Life is " + enemylifecount);
                print("Enemy Dead " + deathcheck);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isReact", false);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isidle", true);
            }
        }

        // edistance keeps its previous value while no Player exists; the Player test in the branch
        // below keeps that old value from choosing a target.
        if (GameObject.FindWithTag("Player"))
        {
            edistance = Vector3.Distance(transform.position, GameObject.FindWithTag("Player").transform.position);
        }

        // With no CPlayer, Infinity makes the Player branch win whenever a Player exists and makes
        // the CPlayer range test fail.
        if (cplayer != null)
        {
            cpdistance = Vector3.Distance(transform.position, cplayer.transform.position);
        }
        else
            cpdistance = Mathf.Infinity;

        // Targets the Player only when it is strictly closer than CPlayer; a tie goes to the
        // CPlayer branch.
        if ((GameObject.FindWithTag("Player")) & edistance < cpdistance)
        {
            // Chase or attack only within 30 units, while the hero is not flying and no enemy has
            // fired. Otherwise this enemy halts and clears isBulletFired.
            if (edistance <= 30 && HeroController.isFlying == false && bulletnew == false)
            {
                // Inside the agent's stopping distance the enemy fires once: it sets the shared
                // flags, turns to the Player and plays the attack state directly.
                if (edistance <= GetComponent<NavMeshAgent>().stoppingDistance)
                {
                    if (bulletnew == false)
                    {
                        bulletnew = true;
                        EnemyFireController3.isBulletFired = true;
                        Debug.Log("" + EnemyFireController3.isBulletFired);
                        isEnemyStopped = true;
                        transform.LookAt(GameObject.FindWithTag("Player").transform.position);
                        GetComponent<Animator>().Play("attack");

                    }

                }
                else
                {
                    // Outside stopping distance the agent is re-aimed at the Player's current
                    // position every frame, with the run animation on and the audio on child 1
                    // off.
                    newagent.SetDestination(GameObject.FindWithTag("Player").transform.position);
                    GetComponent<Animator>().SetBool("isidle", false);
                    GetComponent<Animator>().SetBool("isRunning", true);
                    GetComponent<Animator>().SetBool("isAttack1", false);
                    GetComponent<Animator>().SetBool("isWalking", false);
                    GetComponent<Animator>().SetBool("isReact", false);
                    transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
                }
            }
            else
            {
                EnemyFireController3.isBulletFired = false;
                // Setting the destination to its own position halts the agent in place.
                newagent.SetDestination(transform.position);
                GetComponent<Animator>().SetBool("isidle", true);
                GetComponent<Animator>().SetBool("isRunning", false);
                GetComponent<Animator>().SetBool("isAttack1", false);
                GetComponent<Animator>().SetBool("isWalking", false);
                GetComponent<Animator>().SetBool("isReact", false);
                transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            }
        }
        else if (cpdistance <= 15 && (cplayer != null) && bulletnew == false)
        {

            // The CPlayer branch needs cpdistance of 15 or less. Inside stopping distance it
            // attacks through the isAttack1 bool instead of playing the state, and clears the
            // CPlayer's own isReact.
            if (cpdistance <= GetComponent<NavMeshAgent>().stoppingDistance)
            {
                EnemyFireController3.isBulletFired = true;
                bulletnew = true;
                GetComponent<Animator>().SetBool("isidle", false);
                GetComponent<Animator>().SetBool("isRunning", false);
                GetComponent<Animator>().SetBool("isWalking", false);
                GetComponent<Animator>().SetBool("isReact", false);
                transform.LookAt(cplayer.transform.position);
                cplayer.GetComponent<Animator>().SetBool("isReact", false);
                GetComponent<Animator>().SetBool("isAttack1", true);
            }
            else
            {

                // Chases the CPlayer the same way as the Player, re-aiming the agent every frame.
                newagent.SetDestination(cplayer.transform.position);
                GetComponent<Animator>().SetBool("isidle", false);
                GetComponent<Animator>().SetBool("isRunning", true);
                GetComponent<Animator>().SetBool("isAttack1", false);
                GetComponent<Animator>().SetBool("isWalking", false);
                GetComponent<Animator>().SetBool("isReact", false);
                transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            }
        }
        else
        {
            // No target in range: clears isEnemyStopped and isBulletFired and idles, but leaves
            // the agent's destination as it was.
            isEnemyStopped = false;
            EnemyFireController3.isBulletFired = false;
            GetComponent<Animator>().SetBool("isidle", true);
            GetComponent<Animator>().SetBool("isRunning", false);
            GetComponent<Animator>().SetBool("isAttack1", false);
            GetComponent<Animator>().SetBool("isWalking", false);
            GetComponent<Animator>().SetBool("isReact", false);
            transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
        }




        // Flashes while the Player is within 1.5 units. blscreen stays false until bscreen
        // finishes, so a second timer cannot start meanwhile.
        if (edistance <= 1.5f && blscreen)
        {
            bloodscreen = true;
            blscreen = false;
            StartCoroutine("bscreen");
        }


    }


    void OnTriggerEnter(Collider col)
    {
        // Each entry of a Player-tagged collider into this trigger subtracts 0.02 from
        // TimeController1.playerMinHealt; staying inside costs nothing further.
        if (col.tag == "Player")
        {
            TimeController1.playerMinHealt = TimeController1.playerMinHealt - 0.02f;

        }

    }

    /// <summary>
    /// Ends the blood screen after one second and reopens the blscreen gate for the next start.
    /// </summary>
    IEnumerator bscreen()
    {
        yield return new WaitForSeconds(1f);
        bloodscreen = false;
        blscreen = true;
    }
}
