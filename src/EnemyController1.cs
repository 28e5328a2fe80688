/*
 * Turns collisions into damage display and death for an enemy. When something collides, the
 * current enemylifecount decides which child renderers of the colliding object get newmaterial. At
 * zero, this object is replaced by a deadcharacter corpse and a hero kill counter rises. Both
 * branches do the same work and differ only in which static KilledEnemyCount they raise:
 * HeroController1 for colliders tagged Enemy, HeroController for other animated ones. Nothing
 * here lowers enemylifecount, so a collision only reflects its current value.
 */
using UnityEngine;

public class EnemyController1 : MonoBehaviour
{
    GameObject cplayer;
    public float edistance;
    public float cpdistance;
    public bool reactioncheck;
    /// <summary>
    /// Set once the corpse is spawned, which stops the death steps from running twice.
    /// </summary>
    public bool deathcheck;

    public AudioClip reactsound;

    public GameObject deadcharacter;
    private Animator eanimator;

    public Material newmaterial;

    /// <summary>
    /// Damage thresholds read on collision: at 2 or less the first body part changes, at 1 the
    /// second, and at 0 the third changes and this enemy dies.
    /// </summary>
    public int enemylifecount;
    public GameObject bloodparticles;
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
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void OnCollisionEnter(Collision col)
    {

        if (col.collider.tag == "Enemy")
        {
            // The checks are not exclusive. At 2 only child 0 of the collider's first child gets
            // newmaterial; at 0 all three checks pass in one call, so children 0, 1 and 2 change
            // together.
            if (enemylifecount <= 2)
            {
                col.gameObject.GetComponent<Animator>().Play("attack");
                col.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 1)
            {
                col.gameObject.GetComponent<Animator>().Play("attack");
                col.transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;

            }
            if (enemylifecount <= 0)
            {
                // Reset to 15 before the death steps so later collisions fail every threshold;
                // with deathcheck this keeps the corpse and the kill count to one.
                enemylifecount = 15;
                if (deathcheck == false)
                {
                    col.gameObject.GetComponent<Animator>().Play("attack");
                    col.transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;
                    Instantiate(deadcharacter, this.transform.position, this.transform.rotation);
                    // Unity defers Destroy to the end of the frame, so the counter update and the
                    // block below still run in this call.
                    Destroy(this.gameObject);
                    HeroController1.KilledEnemyCount = HeroController1.KilledEnemyCount + 1;
                    deathcheck = true;

                }
            }
            // Right after a death, deathcheck is true and the count is 15, so this always runs in
            // the same call and returns the Player-tagged animator to idle.
            if (deathcheck == true && enemylifecount == 15)
            {
                print("Enemy Life is " + enemylifecount);
                print("Enemy Dead " + deathcheck);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isReact", false);
                GameObject.FindWithTag("Player").GetComponent<Animator>().SetBool("isidle", true);

            }
        }
        else if (col.gameObject.GetComponent<Animator>() != null)
        {
            // Same damage and death sequence for any other collider with an Animator (not the
            // floor or a wall), but the kill is counted on HeroController.
            if (enemylifecount <= 2)
            {
                col.transform.gameObject.GetComponent<Animator>().Play("attack");
                col.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 1)
            {
                col.transform.gameObject.GetComponent<Animator>().Play("attack");
                col.transform.GetChild(0).GetChild(1).gameObject.GetComponent<Renderer>().material = newmaterial;
            }
            if (enemylifecount <= 0)
            {
                enemylifecount = 15;
                if (deathcheck == false)
                {
                    col.transform.gameObject.GetComponent<Animator>().Play("attack");
                    col.transform.GetChild(0).GetChild(2).gameObject.GetComponent<Renderer>().material = newmaterial;
                    Instantiate(deadcharacter, this.transform.position, this.transform.rotation);
                    Destroy(this.gameObject);
                    HeroController.KilledEnemyCount = HeroController.KilledEnemyCount + 1;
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

    }

}
