/*
 * Runs one enemy each frame. As enemylifecount falls, it swaps the material on one more child of
 * the first child, and at zero it spawns a corpse and destroys itself. It then picks a target and
 * drives the NavMeshAgent and Animator flags. Enemy-tagged objects count down across six parts
 * from 5, and others across ten parts from 9. The Player-tagged object is the target when nearer
 * than the CPlayer found at Start; otherwise the CPlayer is chased within 15 units. It reads and
 * writes HeroController's static isFlying and KilledEnemyCount.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start. If no CPlayer-tagged object exists then, cpdistance stays infinite
    /// for this enemy.
    /// </summary>
    private GameObject cplayer;
    /// <summary>
    /// If no Player exists this frame, this keeps its last computed value.
    /// </summary>
    public float edistance = 0f;
    public float cpdistance = 0f;
    public bool reactioncheck;
    public bool deathcheck;
    public AudioClip reactsound;
    public GameObject deadcharacter;
    NavMeshAgent newagent;
    Animator eanimator;
    public Material newmaterial;
    /// <summary>
    /// Start does not reset this, so its first value comes from the serialized component. The
    /// material swaps and the death branch read it every frame.
    /// </summary>
    public int enemylifecount;
    public GameObject bloodparticles;
    public bool attackbool = false;
    public bool runcheck;
    public bool playercheck;

    /// <summary>
    /// These public flags are reset here, so Inspector values for them are overwritten at startup.
    /// </summary>
    void Start()
    {
        playercheck = false;
        cpdistance = 0f;
        edistance = 0f;
        attackbool = false;
        runcheck = false;
        cplayer = GameObject.FindWithTag("CPlayer");
        reactioncheck = false;
        deathcheck = false;
        eanimator = GetComponent<Animator>();
        newagent = GetComponent<NavMeshAgent>();

    }

    void Update()
    {
        if (transform.tag == "Enemy")
        {
            // The checks are cumulative, not exclusive. For example, a count of 3 passes <=5, <=4
            // and <=3, so children 0, 1 and 2 get newmaterial, and they are reassigned every
            // frame.
            if (enemylifecount <= 5)
            {
                transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 4)
            {
                transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 3)
            {
                transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 2)
            {
                transform.GetChild(0).GetChild(3).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 1)
            {
                transform.GetChild(0).GetChild(4).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 0)
            {
                // Destroy only takes effect after this Update finishes, so the lines below still
                // run this frame. Setting 15 and deathcheck true makes the check further down pass
                // once, to reset the Player's animator.
                enemylifecount = 15;
                if (!deathcheck)
                {
                   
                        transform.GetChild(0).GetChild(5).gameObject.GetComponent<Renderer>().material = newmaterial;
                        // The corpse is spawned at the enemy's exact position and rotation.
                        Instantiate(deadcharacter, transform.position, transform.rotation);
                        Destroy(gameObject);
                        // deathcheck and the destroy together keep the kill counted once per
                        // enemy.
                        HeroController.KilledEnemyCount++;
                        deathcheck = true;
                    
                }
            }
            // This can only be true in the frame the enemy dies, since the object is gone
            // afterwards.
            if (deathcheck && enemylifecount == 15)
            {
                print("Enemy Life is " + enemylifecount);
                print("Enemy Dead " + deathcheck);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isReact", false);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isidle", true);

            }
        }
        else
        {
            // Same scheme with ten parts. For example, a count of 6 swaps children 0 through 3,
            // and children 9 is swapped only at death.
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
                if (!deathcheck)
                {
                    
                        transform.GetChild(0).GetChild(9).gameObject.GetComponent<Renderer>().material = newmaterial;
                        Instantiate(deadcharacter, transform.position, transform.rotation);
                        Destroy(gameObject);
                        HeroController.KilledEnemyCount++;
                        deathcheck = true;
                    
                }
            }
            if (deathcheck && enemylifecount == 15)
            {
                print("Enemy Life is " + enemylifecount);
                print("Enemy Dead " + deathcheck);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isReact", false);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isidle", true);

            }

        }
         // FindWithTag searches the scene on every call, and the Player is looked up several times
         // per frame.
         if (GameObject.FindWithTag("Player"))
        {
            edistance = Vector3.Distance(transform.position, GameObject.FindWithTag("Player").transform.position);
        }
        if (cplayer != null)
        {
            cpdistance = Vector3.Distance(transform.position, cplayer.transform.position);
        }
        else
        {
            // An infinite distance makes edistance < cpdistance true whenever a Player exists.
            cpdistance = Mathf.Infinity;
        }

      // Picks a target by distance. With Player at 8 and CPlayer at 12, the Player is chosen. With
      // Player at 20 and CPlayer at 10, the CPlayer branch runs and chases, since 10 <= 15.
      if (GameObject.FindWithTag("Player") && edistance < cpdistance)
        {
            // If the Player is the nearer target but beyond 30 units, or the hero is flying, the
            // enemy idles. The CPlayer is not considered then, even within 15 units.
            if (edistance <= 30f && !HeroController.isFlying)
            {
                // The agent's stoppingDistance doubles as attack range. Inside it, no new
                // destination is set and the enemy faces the target and attacks.
                if (edistance <= transform.GetComponent<NavMeshAgent>().stoppingDistance)
                {
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    transform.GetComponent<Animator>().SetBool("isRunning", false);
                    transform.GetComponent<Animator>().SetBool("isWalking", false);
                    transform.GetComponent<Animator>().SetBool("isReact", false);
                    // LookAt turns the whole transform toward the target's position, so height
                    // differences tilt the enemy.
                    transform.LookAt(GameObject.FindWithTag("Player").transform.position);
                    transform.GetComponent<Animator>().SetBool("isAttack1", true);
                }
                else
                {

                    newagent.SetDestination(GameObject.FindWithTag("Player").transform.position);
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    transform.GetComponent<Animator>().SetBool("isRunning", true);
                    transform.GetComponent<Animator>().SetBool("isAttack1", false);
                    transform.GetComponent<Animator>().SetBool("isWalking", false);
                    transform.GetComponent<Animator>().SetBool("isReact", false);
                    // The AudioSource on child 1 is disabled in every non-attack branch. The
                    // attack branches leave it as it was.
                    transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
                }
            }
            else
            {
                // Setting the destination to its own position halts the agent.
                newagent.SetDestination(transform.position);
                transform.GetComponent<Animator>().SetBool("isidle", true);
                transform.GetComponent<Animator>().SetBool("isRunning", false);
                transform.GetComponent<Animator>().SetBool("isAttack1", false);
                transform.GetComponent<Animator>().SetBool("isWalking", false);
                transform.GetComponent<Animator>().SetBool("isReact", false);
                transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            }

        }
      else if (cpdistance <= 15f && cplayer != null)
        {
            if (cpdistance <= transform.GetComponent<NavMeshAgent>().stoppingDistance)
            {
                transform.GetComponent<Animator>().SetBool("isidle", false);
                transform.GetComponent<Animator>().SetBool("isRunning", false);
                transform.GetComponent<Animator>().SetBool("isWalking", false);
                transform.GetComponent<Animator>().SetBool("isReact", false);
                transform.LookAt(cplayer.transform.position);
                // Also clears isReact on the CPlayer's own animator while it is being attacked.
                cplayer.GetComponent<Animator>().SetBool("isReact", false);
                transform.GetComponent<Animator>().SetBool("isAttack1", true);
            }
            else
            {
                newagent.SetDestination(cplayer.transform.position);
                transform.GetComponent<Animator>().SetBool("isidle", false);
                transform.GetComponent<Animator>().SetBool("isRunning", true);
                transform.GetComponent<Animator>().SetBool("isAttack1", false);
                transform.GetComponent<Animator>().SetBool("isWalking", false);
                transform.GetComponent<Animator>().SetBool("isReact", false);
                transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            }

        }
        else
        {
            // No target is in range. The agent's destination is left untouched here, so it keeps
            // the last destination set while the animator shows idle.
            transform.GetComponent<Animator>().SetBool("isidle", true);
            transform.GetComponent<Animator>().SetBool("isRunning", false);
            transform.GetComponent<Animator>().SetBool("isAttack1", false);
            transform.GetComponent<Animator>().SetBool("isWalking", false);
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
        }
    }
}
