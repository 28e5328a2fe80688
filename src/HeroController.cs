/*
 * Runs the player hero of a brawler level. Each frame it compares the loaded scene's build index
 * with a kill threshold for that level and refreshes the kill counter text. It then scans every
 * object tagged Enemy and BEnemy, either playing the hero's hurt reaction and draining health from
 * the herohealth component on the MainCamera, or switching the hero to its dead state. The button
 * handlers play an attack animation, turn the hero toward enemies in range and enable only the
 * striking limb colliders. OnCollisionEnter then takes enemy life while the hero's state is tagged
 * Action. Coroutines are started by string name, so each string must match its method name
 * exactly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The object carrying this needs an Animator, a CapsuleCollider, a CharacterController and at
/// least five children, because Update reads child 4's LineRenderer.
/// </summary>
public class HeroController : MonoBehaviour
{

    public GameObject player;

    private Animator animator;

    /// <summary>
    /// Both arrays are refilled by tag lookup in every Update, and the attack handlers iterate
    /// them, so the handlers rely on at least one Update having run first.
    /// </summary>
    private GameObject[] enemies;
    private GameObject[] benemies;

    /// <summary>
    /// Limb hitboxes: each needs a CapsuleCollider and an AudioSource. Each attack handler switches
    /// on the colliders of the striking limbs and switches the others off.
    /// </summary>
    public GameObject rightpunch;
    public GameObject leftpunch;
    public GameObject rightkick;
    public GameObject leftkick;
    public GameObject Pcar;
    public GameObject dummycar;

    public GameObject Pcam1;
    public GameObject carcam2;
    public GameObject Ccontrol;
    public GameObject Pcontrol;
    public GameObject joy;
    public GameObject c1;
    public GameObject c2;
    public Text KilledEnemies;
    public Text CashEarned;
    public Text BombMessage;
    /// <summary>
    /// Static, so it survives scene loads; Start zeroes it. Update compares it with each level's
    /// threshold and writes it to KilledEnemies every frame.
    /// </summary>
    public static int KilledEnemyCount;
    /// <summary>
    /// Raised by 100 for each Cash object the CharacterController touches, so three pickups give
    /// 300.
    /// </summary>
    public static int TotalCash;
    public AudioClip punchsound;
    public AudioClip hitsound;
    public AudioClip cashcollection;
    public GameObject btns;
    public GameObject pasuebtn;
    public GameObject joysticks;
    public GameObject cashbar;
    public GameObject helijoy1;
    public GameObject helijoy2;
    public GameObject helibtn;
    public GameObject bloodparticles;
    public GameObject particlepositionpunch1;
    public GameObject particlepositionpunch2;
    public GameObject particlepositionkick1;
    public GameObject particlepositionkick2;
    public GameObject currentparticles;
    public GameObject currentparticles2;
    /// <summary>
    /// gunpick, gunleft and raycube are switched on together when a gun stage's kill threshold is
    /// reached in scenes 6, 9 and 15.
    /// </summary>
    public GameObject raycube;
    public GameObject gunpick;
    public GameObject gunleft;
    /// <summary>
    /// Hidden by MDhide four seconds after the first gun stage threshold is reached.
    /// </summary>
    public GameObject gundestination;
    public GameObject gunposition;
    public GameObject cashdestination;
    public static bool gunwalk;
    public static bool helionground;
    public GameObject deadgunman;

    public GameObject destinationpoint;
    public GameObject destinationpoint2;
    public GameObject destinationpoint3;
    public GameObject newhummer;
    public GameObject newperson;

    Ray ray;
    public string carname;
    private Vector3 frontoffSets;
    RaycastHit hit;
    public GameObject redcar;
    public GameObject greencar;
    public GameObject redracercar;
    public GameObject yellowcar;
    public GameObject hummercar;
    public GameObject whitecar;
    public GameObject ambulance;
    public GameObject policecar1;
    public GameObject redcardummy;
    public GameObject greencardummy;
    public GameObject redracercardummy;
    public GameObject yellowcardummy;
    public GameObject hummercardummy;
    public GameObject whitecardummy;
    public GameObject ambulancedummy;
    public GameObject policecar1dummy;
    public GameObject vehicle;
    public GameObject carcamera;
    public GameObject carcontrols;
    public GameObject secondplayerdummy;
    public GameObject dummycarnew;
    public GameObject dummyredcar;
    public GameObject dummyredcarlvlcomplete;
    public static int carcount;
    public List<GameObject> cars = new List<GameObject>();
    public int gunmanlife;
    public static bool ispointing;
    public static bool iseyeslaser;
	/// <summary>
	/// Set to true by every attack and flight handler. In this class it is set back to false only
	/// in Start.
	/// </summary>
	public static bool aniControl = false;
    public static bool isHoldWalk;
    public static bool isBomb;
    public static bool isBombmessage;
    public GameObject newhelicopterdummy;
    public static bool islevelcomplete;
    /// <summary>
    /// One-shot guards. Update calls StartCoroutine for LevelComplete and MDhide on every frame
    /// once a threshold is met, so these flags let only the first run reach the body. Neither flag
    /// is ever cleared.
    /// </summary>
    bool completing, mdhiding;
    public GameObject[] gunenemy;
    public GameObject EyeLasers;
    public GameObject plane;
    public GameObject gard;
    public GameObject suitedman;
    /// <summary>
    /// Cycles 0, 1, 2 and back to 0 through CamChange, choosing which message goes to the
    /// maincamera2 object.
    /// </summary>
    public static int camchangecount;
    /// <summary>
    /// Set by Fly_Girl and cleared by the first ground contact afterwards; while it is true,
    /// touching ground restores the normal button panel.
    /// </summary>
    public static bool isFlying;
    public static int Carcounter;
    /// <summary>
    /// Static fields keep their values across scene loads, so every shared flag and counter is
    /// reset when the hero spawns. Without this, a kill count left over from the previous level
    /// could meet the new level's threshold at once.
    /// </summary>
    void Start()
    {
        isBombmessage = false;
        isHoldWalk = false;
        camchangecount = 0;
        iseyeslaser = false;
        ispointing = true;
        helionground = false;
        gunwalk = false;
        KilledEnemyCount = 0;
        TotalCash = 0;
        carcount = 0;
        aniControl = false;
        animator = GetComponent<Animator>();

        islevelcomplete = false;
        isBomb = false;
        isFlying = false;
    }

    /// <summary>
    /// Each level check keys on the build index of the loaded scene. For example, in scene 4, once
    /// KilledEnemyCount reaches 13, the hero is forced to idle and LevelComplete starts. The
    /// condition then stays true every frame, and the completing guard makes the repeated starts
    /// return at once.
    /// </summary>
    void Update()
    {


        if (Application.loadedLevel == 3 && KilledEnemyCount >= 10)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }

        if (Application.loadedLevel == 4 && KilledEnemyCount >= 13)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }

        // Scenes 6 and 9 do not call LevelComplete here. Reaching the count reveals the gun
        // objects and schedules gundestination to hide.
        if (Application.loadedLevel == 6 && KilledEnemyCount >= 15)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            gunpick.SetActive(true);
            gunleft.SetActive(true);
            raycube.SetActive(true);

            StartCoroutine("MDhide");
        }

        if (Application.loadedLevel == 7 && KilledEnemyCount >= 17)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }

        if (Application.loadedLevel == 8 && KilledEnemyCount >= 23)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }
        if (Application.loadedLevel == 9 && KilledEnemyCount >= 20)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            gunpick.SetActive(true);
            gunleft.SetActive(true);
            raycube.SetActive(true);
            StartCoroutine("MDhide");
        }
        if (Application.loadedLevel == 10 && KilledEnemyCount >= 23)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }
        if (Application.loadedLevel == 12 && KilledEnemyCount >= 25)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }
        if (Application.loadedLevel == 13 && KilledEnemyCount >= 27)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }
        // Scene 15 has two stages. From 15 kills the gun objects appear, and from 30 the level
        // completes. After 30 kills both blocks run every frame, and the guards in MDhide and
        // LevelComplete keep each body to a single run.
        if (Application.loadedLevel == 15)
         {
                if (KilledEnemyCount >= 15)
                {
                    gunpick.SetActive(true);
                    gunleft.SetActive(true);
                    raycube.SetActive(true);
                    StartCoroutine("MDhide");
                  
                }
                if (KilledEnemyCount >= 30)
                {
                    transform.GetComponent<Animator>().SetBool("isReact", false);
                    transform.GetComponent<Animator>().SetBool("isidle", true);
                    StartCoroutine("LevelComplete");
            }
        }
        if (Application.loadedLevel == 16 && KilledEnemyCount >= 35)
        {
            transform.GetComponent<Animator>().SetBool("isReact", false);
            transform.GetComponent<Animator>().SetBool("isidle", true);
            StartCoroutine("LevelComplete");
        }

        KilledEnemies.text = KilledEnemyCount.ToString();
        
        // These lookups are repeated each frame, so enemies spawned or destroyed since the last
        // frame are picked up. The arrays also feed the attack handlers.
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        benemies = GameObject.FindGameObjectsWithTag("BEnemy");
        foreach (GameObject enemy in enemies)
        {
            // Being within the enemy's NavMeshAgent stopping distance counts as contact, so every
            // tagged enemy needs a NavMeshAgent and an Animator.
            if (Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                // An enemy only hurts the hero while its base layer state is named "attack".
                if ((enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("attack")) && enemy != null)
                {
                    print("Print React");

                    transform.GetComponent<Animator>().SetBool("isReact", true);
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    // Drains 0.005 health per second for each attacking enemy in range. At 60 fps
                    // one frame removes about 0.000083, and two attackers double that. Scaling by
                    // Time.deltaTime keeps the rate independent of frame rate.
                    GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount -= 0.005f * Time.deltaTime;
                    // The enemy's child at index 1 must hold an AudioSource. This class switches
                    // it on and never switches it off.
                    enemy.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    enemy.GetComponent<Animator>().SetBool("isRunning", false);

                }
            }
            // This death branch has no distance test. It fires for any enemy in its attack state
            // when lifecount is at least 50 and herohealth.lifeEnd is true.
            if (GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount >= 50f)
            {
                if ((enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("attack")) && herohealth.lifeEnd == true)
                {
                    // Retagging the hero takes it out of any search by its old tag. Turning off
                    // the collider and the CharacterController stops its movement and hits, and
                    // child 4's LineRenderer is hidden.
                    transform.tag = "playerdead";
                    transform.GetComponent<Animator>().SetBool("isDead", true);
                    transform.GetComponent<Animator>().SetBool("isReact", false);
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    transform.GetComponent<CapsuleCollider>().enabled = false;
                    transform.GetComponent<CharacterController>().enabled = false;
                    transform.GetChild(4).gameObject.GetComponent<LineRenderer>().enabled = false;
                    // The attacking enemy is forced back to idle with its movement and attack
                    // flags cleared, so it leaves the attack state that caused the death.
                    enemy.GetComponent<Animator>().Play("idle");
                    enemy.GetComponent<Animator>().SetBool("isAttack1", false);
                    enemy.GetComponent<Animator>().SetBool("isRunning", false);
                    enemy.GetComponent<Animator>().SetBool("isWalking", false);



                }
            }

        }

        // This loop repeats the Enemy logic for BEnemy-tagged objects, so a change to one loop
        // usually has to be made in the other as well.
        foreach (GameObject enemyB in benemies)
        {
            if (Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {

                if ((enemyB.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("attack")) && enemyB != null)
                {
                    print("Print React");

                    transform.GetComponent<Animator>().SetBool("isReact", true);
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount -= 0.005f * Time.deltaTime;
                    enemyB.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    enemyB.GetComponent<Animator>().SetBool("isRunning", false);

                }
            }
            if (GameObject.FindWithTag("MainCamera").GetComponent<herohealth>().lifecount >= 50f)
            {
                if ((enemyB.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("attack")) && herohealth.lifeEnd == true)
                {
                    transform.tag = "playerdead";
                    transform.GetComponent<Animator>().SetBool("isDead", true);
                    transform.GetComponent<Animator>().SetBool("isReact", false);
                    transform.GetComponent<Animator>().SetBool("isidle", false);
                    transform.GetComponent<CapsuleCollider>().enabled = false;
                    transform.GetComponent<CharacterController>().enabled = false;
                    transform.GetChild(4).gameObject.GetComponent<LineRenderer>().enabled = false;
                    enemyB.GetComponent<Animator>().Play("idle");
                    enemyB.GetComponent<Animator>().SetBool("isAttack1", false);
                    enemyB.GetComponent<Animator>().SetBool("isRunning", false);
                    enemyB.GetComponent<Animator>().SetBool("isWalking", false);


                }
            }

        }

    }

    /// <summary>
    /// Right punch. It plays "punch" directly and clears isReact so the hurt pose doesn't override
    /// it. It then faces each enemy in range in turn; when several are in range, the last one in
    /// array order wins, because each LookAt replaces the one before.
    /// </summary>
    void punchBtn()
    {
        aniControl = true;
        transform.GetComponent<Animator>().Play("punch");
        transform.GetComponent<Animator>().SetBool("isReact", false);
        foreach (GameObject enemy in enemies)
        {
            if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                // The aim point sits 0.15 below the enemy's pivot, so the hero tilts slightly
                // downward when the two pivots are level.
                transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));
                print("My name" );
            }
        }

        foreach (GameObject enemyB in benemies)
        {
            if (enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));
                print("My name");
            }
        }
        // Only the right punch collider is left active for this attack. It stays on until another
        // handler changes it.
        rightpunch.GetComponent<CapsuleCollider>().enabled = true;
        leftpunch.GetComponent<CapsuleCollider>().enabled = false;
        rightkick.GetComponent<CapsuleCollider>().enabled = false;
        leftkick.GetComponent<CapsuleCollider>().enabled = false;
        rightpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);
    }
    /// <summary>
    /// Left punch: plays "attack1" and arms only the left punch collider. The aiming loop works as
    /// in punchBtn.
    /// </summary>
    void punchBtn2()
    {
		aniControl = true;
        transform.GetComponent<Animator>().Play("attack1");
        transform.GetComponent<Animator>().SetBool("isReact", false);

        foreach (GameObject enemy in enemies)
        {
            if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));
            }
        }
        foreach (GameObject enemyB in benemies)
        {
            if (enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));
            }
        }
        leftpunch.GetComponent<CapsuleCollider>().enabled = true;
        rightpunch.GetComponent<CapsuleCollider>().enabled = false;
        rightkick.GetComponent<CapsuleCollider>().enabled = false;
        leftpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);

        leftkick.GetComponent<CapsuleCollider>().enabled = false;
    }
	/// <summary>
	/// Right kick: plays "attack2" and arms only the right kick collider.
	/// </summary>
	void kickBtn()
	{
		aniControl = true;
		transform.GetComponent<Animator>().Play("attack2");
		transform.GetComponent<Animator>().SetBool("isReact", false);

		foreach (GameObject enemy in enemies)
		{
            if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));


            }
        }

        foreach (GameObject enemyB in benemies)
        {
            if (enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));


            }
        }

        leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = true;
		rightkick.GetComponent<AudioSource>().PlayOneShot(punchsound);

		leftkick.GetComponent<CapsuleCollider>().enabled = false;
	}
	/// <summary>
	/// Left kick: plays "attack4" and arms only the left kick collider.
	/// </summary>
	void kickBtn2()
	{
		aniControl = true;
		transform.GetComponent<Animator>().Play("attack4");
		transform.GetComponent<Animator>().SetBool("isReact", false);

		foreach (GameObject enemy in enemies)
		{
            if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));


            }
        }

        foreach (GameObject enemyB in benemies)
        {
            if (enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));


            }
        }

        leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	/// <summary>
	/// Switches on the eye laser targeting and both beam LineRenderers. Laseroff switches them off
	/// one second later. The animator goes to "idle", so no limb attack plays meanwhile.
	/// </summary>
	void B_Fire()
	{
        aniControl = true;
		 iseyeslaser = true;
		 transform.GetComponent<Animator>().Play("idle");
		 EyeLasers.GetComponent<TargetDefiner>().enabled = true;
		 EyeLasers.transform.GetChild(0).gameObject.GetComponent<LineRenderer>().enabled = true;
		 EyeLasers.transform.GetChild(1).gameObject.GetComponent<LineRenderer>().enabled = true;
		 StartCoroutine("Laseroff");
	}
	/// <summary>
	/// Plays "Fly" and arms both kick colliders at once, unlike the single-limb attacks. Only the
	/// left kick's sound is played.
	/// </summary>
	void Fly()
	{
        aniControl = true;
        transform.GetComponent<Animator>().Play("Fly");

        foreach (GameObject enemy in enemies)
        {
            if (enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));


            }
        }

        foreach (GameObject enemyB in benemies)
        {
            if (enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
            {
                transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));


            }
        }


        leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	/// <summary>
	/// Enters flight. It sends f_herofly to the maincamera2 object and its ancestors, and lifts the
	/// hero 10 units, so y = 2 becomes 12. It also swaps the button panel: btns needs at least
	/// eight children, and only child 6 stays visible. The ground branch of OnControllerColliderHit
	/// reverses every one of these panel changes.
	/// </summary>
	void Fly_Girl()
	{
		aniControl = true;
        isFlying = true;
        transform.GetComponent<Animator>().Play("Flying Mode");
		GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herofly");
		transform.position = new Vector3(transform.position.x, transform.position.y + 10f, transform.position.z);

		btns.transform.GetChild(0).gameObject.SetActive(false);
		btns.transform.GetChild(1).gameObject.SetActive(false);
		btns.transform.GetChild(2).gameObject.SetActive(false);
		btns.transform.GetChild(3).gameObject.SetActive(false);
		btns.transform.GetChild(4).gameObject.SetActive(false);
		btns.transform.GetChild(5).gameObject.SetActive(false);
		btns.transform.GetChild(6).gameObject.SetActive(true);
		btns.transform.GetChild(7).gameObject.SetActive(false);
		cashbar.SetActive(true);
	}
	/// <summary>
	/// Alternates camera modes. The first call sends f_herostart, the second sends f_herofly and
	/// resets the counter, and the third starts over. An object tagged maincamera2 must exist.
	/// </summary>
	void CamChange()
	{
		camchangecount++;
        if (camchangecount == 1)
        {
            GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herostart");
        }
        if (camchangecount == 2)
        {
            camchangecount = 0;
            GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herofly");
        }
    }
	void OnCollisionEnter(Collision hit)
	{
		
		// && binds tighter than ||, so this reads (Enemy and Action) or (BEnemy and Action). The
		// Action tag is read from the nearest Animator found from this object upward.
		if (hit.collider.tag == "Enemy" && transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action") || hit.collider.tag == "BEnemy" && transform.GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action"))
		{
			print("Hit with " + hit.collider.name);
			hit.collider.gameObject.GetComponent<Animator>().Play("hit");
			hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
			// Takes one life per collision entry, not per frame of contact. The enemy must carry
			// an EnemyController.
			--hit.gameObject.GetComponent<EnemyController>().enemylifecount;
			// Spawns the enemy's own blood prefab 1 unit above its position and destroys it after
			// 1 second. This local variable hides the field of the same name, which is left
			// unchanged.
			GameObject currentparticles2 = Instantiate(hit.gameObject.GetComponent<EnemyController>().bloodparticles, new Vector3(hit.transform.position.x, hit.transform.position.y + 1.0f, hit.transform.position.z), hit.transform.rotation);
			Destroy(currentparticles2,1);
		}
	}
	/// <summary>
	/// When contact with an Enemy or BEnemy ends, the CapsuleCollider on this object is switched
	/// off.
	/// </summary>
	void OnCollisionExit(Collision hit)
	{
		if (hit.collider.tag == "Enemy" || hit.collider.tag == "BEnemy")
		{
			print("Hit with " + hit.collider.name);
			
			transform.GetComponent<CapsuleCollider>().enabled = false;
		} 
	}
	/// <summary>
	/// Unity calls this while the CharacterController's movement touches another collider, so it
	/// can fire on several frames for one contact.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.collider.tag == "Cash")
		{
			hit.collider.gameObject.GetComponent<AudioSource>().PlayOneShot(cashcollection);
			Destroy(hit.collider.gameObject);
			// Adds a flat 100 per cash object.
			TotalCash = TotalCash + 100;
		}
		if (hit.collider.tag == "traffic")
		{
			// Turns off CharterScript on the traffic object the hero walks into. TrafficOn and
			// TrafficOn1 are the coroutines that turn that script back on.
			hit.gameObject.GetComponent<CharterScript>().enabled = false;
		}
		if (hit.collider.tag == "chair")
		{
			isBomb = true;
		}
        // Landing only counts while isFlying is set. Clearing it first means later ground contacts
        // skip this branch until Fly_Girl runs again.
        if(hit.collider.tag == "ground" && isFlying)
        {
            isFlying = false;
            btns.transform.GetChild(0).gameObject.SetActive(true);
            btns.transform.GetChild(1).gameObject.SetActive(true);
            btns.transform.GetChild(2).gameObject.SetActive(true);
            btns.transform.GetChild(3).gameObject.SetActive(true);
            btns.transform.GetChild(4).gameObject.SetActive(true);
            btns.transform.GetChild(5).gameObject.SetActive(true);
            btns.transform.GetChild(6).gameObject.SetActive(false);
            btns.transform.GetChild(7).gameObject.SetActive(true);
            cashbar.SetActive(false);
            transform.GetComponent<Animator>().Play("idle");
            GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar2");
        }
	}
	/// <summary>
	/// gard and suitedman use legacy Animation components. The shop's "talking" clip is paired with
	/// "idle" in OnTriggerExit.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.CompareTag("door"))
        {
            gard.GetComponent<Animation>().Play("sluit");
        }
        if (other.gameObject.CompareTag("shop"))
        {
            suitedman.GetComponent<Animation>().Play("talking");
        }
        // Reaching the final destination hides the car camera's first child, the red car, four
        // children of the green car and five of the vehicle. nextstep later restores the red and
        // green car objects but not the vehicle children.
        if (other.gameObject.CompareTag("finaldesti"))
        {
            
            carcamera.transform.GetChild(0).gameObject.SetActive(false);
            redcar.SetActive(false);
            greencar.transform.GetChild(0).gameObject.SetActive(false);
			greencar.transform.GetChild(1).gameObject.SetActive(false);
			greencar.transform.GetChild(2).gameObject.SetActive(false);
			greencar.transform.GetChild(3).gameObject.SetActive(false);
			vehicle.transform.GetChild(0).gameObject.SetActive(false);
			vehicle.transform.GetChild(1).gameObject.SetActive(false);
			vehicle.transform.GetChild(2).gameObject.SetActive(false);
			vehicle.transform.GetChild(3).gameObject.SetActive(false);
			vehicle.transform.GetChild(4).gameObject.SetActive(false);
			// StopCoroutine with a string only stops a run that was started with the same string.
			StopCoroutine("Gotodesti");
			player.GetComponent<Animator>().Play("Gun Left");
			StartCoroutine("nextstep");
           


        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("shop"))
        {
            suitedman.GetComponent<Animation>().Play("idle");
        }

    }
    /// <summary>
    /// Runs its body once per instance because of the mdhiding guard. Four seconds after the first
    /// gun stage threshold, gundestination is hidden.
    /// </summary>
    IEnumerator MDhide()
	{
		if (mdhiding) yield break;
		mdhiding = true;
		yield return new WaitForSeconds(4f);
		gundestination.SetActive(false);
	}
	/// <summary>
	/// Waits 0.1 seconds, then shows the vehicle and its camera.
	/// </summary>
	IEnumerator Gotodesti()
	{
		yield return new WaitForSeconds(0.1f);
		vehicle.SetActive(true);
		carcamera.SetActive(true);
	}
	/// <summary>
	/// The lowercase name means Unity does not call this as the Start message; it runs only when
	/// started explicitly. After 10 seconds it turns on CharterScript on c1 and c2.
	/// </summary>
	IEnumerator start()
	{
		yield return new WaitForSeconds(10f);
		c1.gameObject.GetComponent<CharterScript>().enabled = true;
		c2.gameObject.GetComponent<CharterScript>().enabled = true;
	}
	/// <summary>
	/// Five seconds after a hit, turns CharterScript back on for the hit object and tyrerotate for
	/// its first four children, which must all exist.
	/// </summary>
	IEnumerator TrafficOn(ControllerColliderHit hit)
	{
		yield return new WaitForSeconds(5f);
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate>().enabled = true;
	}
	/// <summary>
	/// Same as TrafficOn, but for objects whose wheels use tyrerotate1.
	/// </summary>
	IEnumerator TrafficOn1(ControllerColliderHit hit)
	{
		yield return new WaitForSeconds(5f);
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate1>().enabled = true;
	}
	/// <summary>
	/// Hides the controls, then after 2 seconds shows the success dialog and pauses. WaitForSeconds
	/// uses scaled time, so the waits have to come before setting timeScale to 0. Any coroutine
	/// still waiting once time is frozen stalls.
	/// </summary>
	IEnumerator LevelComplete()
	{
		if (completing) yield break;
		completing = true;
		yield return new WaitForSeconds(0.01f);

		btns.SetActive(false);
		joysticks.SetActive(false);
		pasuebtn.SetActive(false);
		yield return new WaitForSeconds(2f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale =0 ;

	}
	/// <summary>
	/// Has no guard, so each start runs in full. It mutes the plane at 2 seconds and shows success
	/// with the game paused at 5 seconds.
	/// </summary>
	IEnumerator LevelComplete2()
	{
		yield return new WaitForSeconds(2f);
		plane.GetComponent<AudioSource>().enabled = false;

		yield return new WaitForSeconds(3f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale =0 ;
	}
	/// <summary>
	/// A fixed 1-second delay that doesn't check for newer presses. If B_Fire runs at 0 and again
	/// at 0.6 seconds, the first Laseroff turns the lasers off at 1.0 seconds.
	/// </summary>
	IEnumerator Laseroff()
	{
		yield return new WaitForSeconds(1f);
		iseyeslaser = false;
		EyeLasers.GetComponent<TargetDefiner>().enabled = false;
		EyeLasers.transform.GetChild(0).gameObject.GetComponent<LineRenderer>().enabled = false;
		EyeLasers.transform.GetChild(1).gameObject.GetComponent<LineRenderer>().enabled = false;
	}
	 /// <summary>
	 /// After 3 seconds, hides the bomb text and sets isBombmessage, which this class otherwise
	 /// sets only to false, in Start.
	 /// </summary>
	 IEnumerator textoffbomb()
	 {
		yield return new WaitForSeconds(3.0f);
		isBombmessage = true;
		BombMessage.gameObject.SetActive(false);

	 }
    /// <summary>
    /// Three seconds after the final destination trigger, this restores the hidden cars and enables
    /// Pcar and dummycarnew, playing dummycarnew's sound. It also returns the player to idle and
    /// turns on the timedown1 countdown on the MainCamera. yellowcar is shown only until showtext
    /// hides it 3 seconds later.
    /// </summary>
    IEnumerator nextstep()
    {
		yield return new WaitForSeconds(3f);

		Pcar.SetActive(true);
		redcar.SetActive(true);
        greencar.transform.GetChild(0).gameObject.SetActive(true);
        greencar.transform.GetChild(1).gameObject.SetActive(true);
        greencar.transform.GetChild(2).gameObject.SetActive(true);
        greencar.transform.GetChild(3).gameObject.SetActive(true);
        dummycarnew.SetActive(true);
		dummycarnew.GetComponent<AudioSource>().Play();
		player.GetComponent<Animator>().Play("idle");
		StartCoroutine("showtext");
		yellowcar.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<timedown1>().enabled = true;

	}
    IEnumerator showtext()
    {
		yield return new WaitForSeconds(3f);
		yellowcar.SetActive(false);
	}
}
