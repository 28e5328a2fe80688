/*
 * Controls the player hero: Start clears the shared static flags and counters, and each Update
 * checks the kill count against a threshold for the loaded scene and refreshes the lists of tagged
 * enemies. The attack and flight handlers play animator states, turn the hero toward nearby
 * enemies from those lists and enable one limb collider. Collision callbacks then damage enemies,
 * collect cash and end flight on landing. Timed effects run as coroutines, and the public static
 * fields carry state that other scripts can read between frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class HeroController1 : MonoBehaviour
{
    public GameObject player;
    private Animator animator;
    
	/// <summary>
	/// Rebuilt every Update from the "Enemy" tag and read by the attack handlers, so it stays null
	/// until the first Update has run. The "BEnemy" array below follows the same rule.
	/// </summary>
	private GameObject[] enemies;
	private GameObject[] benemies;
	public GameObject rightpunch;
	public GameObject leftpunch;
	public GameObject rightkick;
	public GameObject leftkick;
	public GameObject Pcar,dummycar;
	public GameObject Pcam1,carcam2,Ccontrol,Pcontrol,joy,c1,c2;


	public List<GameObject> cars = new List<GameObject>();
   

	
	public Text KilledEnemies;
	public Text CashEarned;
	public Text BombMessage;
	 /// <summary>
	 /// Each attack and flight handler sets this to true, and in this class only Start sets it back
	 /// to false.
	 /// </summary>
	 public static  bool aniControl = false;
	
	/// <summary>
	/// Static, so the value outlives scene loads; Start zeroes it, and Update compares it with the
	/// per-scene thresholds.
	/// </summary>
	public static int KilledEnemyCount = 0;
	/// <summary>
	/// Raised by 100 for each object tagged "Cash" that the character controller touches; Start
	/// resets it.
	/// </summary>
	public static int TotalCash = 0;
	
	public AudioClip punchsound;
	public AudioClip hitsound;
	public AudioClip cashcollection;
	
	public GameObject btns,pasuebtn;
	public GameObject joysticks,cashbar;
	public GameObject helijoy1,helijoy2;
	public GameObject helibtn;
	

	
	public GameObject bloodparticles;
	public GameObject particlepositionpunch1;
	public GameObject particlepositionpunch2;
	public GameObject particlepositionkick1;
	public GameObject particlepositionkick2;
	public GameObject currentparticles;
	public GameObject currentparticles2;
	
	
	public GameObject raycube;
	
	//gun
	public GameObject gunpick;
	public GameObject gunleft;
	public GameObject gundestination;
	public GameObject gunposition;
	public GameObject cashdestination;
	public static bool gunwalk = false;
	public static bool helionground = false;
	
	public GameObject deadgunman;
	public GameObject destinationpoint;
	public GameObject destinationpoint2;
	public GameObject destinationpoint3;

	public GameObject newhummer,newperson;
	
	
	//car selection
	Ray ray;
	public string carname;
	//car transfer
	private Vector3 frontoffSets;
	private RaycastHit hit;
	public GameObject redcar,greencar,redracercar,yellowcar,hummercar,whitecar,ambulance,policecar1;
	
	
	public GameObject redcardummy,
	greencardummy, 
	redracercardummy,
	yellowcardummy,
	hummercardummy,
	whitecardummy,
	ambulancedummy,
	policecar1dummy;
	
	public GameObject vehicle;
	public GameObject carcamera;
	public GameObject carcontrols,secondplayerdummy;
	public GameObject dummycarnew;
	public GameObject dummyredcar,dummyredcarlvlcomplete;
	public static int carcount= 0;
	public static int vehicletaken= 0;
	
	public int gunmanlife;
	/// <summary>
	/// Start sets this to true, while every other flag it touches starts false.
	/// </summary>
	public static bool ispointing = false; // trigger laser pointing
	public static bool iseyeslaser = false; // trigger laser onn
	public static bool isHoldWalk = false;
	public static bool isBomb = false;
	public static bool isBombmessage = false;
	
	public  GameObject newhelicopterdummy;
		
	/// <summary>
	/// Lets LevelComplete run its body once per level even though Update keeps starting that
	/// coroutine every frame after the threshold is met.
	/// </summary>
	public static bool islevelcomplete = false;
	public GameObject[] gunenemy;
	public GameObject EyeLasers;
	public GameObject plane,gard,suitedman;
	public static int camchangecount = 0;


	public static bool isFlying;
	public static int Carcounter = 0;
	
    /// <summary>
    /// Static fields are not reset when a scene loads, so each one is cleared here to stop the
    /// previous level's state from leaking in.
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
		vehicletaken = 0;
		
        aniControl = false;
        animator = this.GetComponent<Animator>();


		islevelcomplete = false;
		isBomb = false;
		isFlying = false;
    }

	// Update is called once per frame
	void Update () 
	{
		
		// Application.loadedLevel is the build index of the current scene, and each block pairs an
		// index with a kill threshold; for example, index 4 completes at 3 kills and index 16 at
		// 45. Once the count reaches the threshold the condition stays true, so the animator bools
		// are set and LevelComplete is started again on every later frame. Indices with no block
		// never complete from here.
		if(Application.loadedLevel == 3)
		{
			if(KilledEnemyCount >= 10)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 4)
		{
			
			if(KilledEnemyCount >= 3)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 5)
		{
			if(KilledEnemyCount >= 15)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 6)
		{
			if(KilledEnemyCount >= 20)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 8)
		{
			
			if(KilledEnemyCount >= 23)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 9)
		{
			if(KilledEnemyCount >= 25)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 11)
		{
			if(KilledEnemyCount >= 27)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 12)
		{
			if(KilledEnemyCount >= 30)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 13)
		{
			if(KilledEnemyCount >= 35)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 15)
		{
			if(KilledEnemyCount >= 40)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		if(Application.loadedLevel == 16)
		{
			if(KilledEnemyCount >= 45)
			{
				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isidle",true);
				StartCoroutine("LevelComplete");
			}
		}
		// Tagged objects are gathered after the threshold check, so the attack handlers see the
		// enemies as they were at the most recent Update. An enemy destroyed since then compares
		// equal to null, which the handlers check for.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		benemies = GameObject.FindGameObjectsWithTag("BEnemy");
	}

	/// <summary>
	/// Plays the "punch" state directly and clears isReact. It then turns toward every enemy whose
	/// distance is within that enemy's NavMeshAgent stopping distance; when several qualify, the
	/// last one in array order decides the final facing. The target point sits 0.15 units below the
	/// enemy, which tips the hero slightly downward. Only the right punch collider is left enabled,
	/// so only that limb can register contact during this attack.
	/// </summary>
	void punchBtn()
	{
		aniControl = true;
		GetComponent<Animator>().Play("punch");
		GetComponent<Animator>().SetBool("isReact",false);
		
		foreach(GameObject enemy in enemies)
		{
			// Each tagged enemy must carry a NavMeshAgent, because its stoppingDistance serves as
			// the reach for this attack.
			if(enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemy != null)
				{
					transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));
					print("My name");	
				}	
			}	
		}
		foreach(GameObject enemyB in benemies)
		{
			if(enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemyB != null)
				{
					transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));
					print("My name");	
				}	
			}	
		}
		
		rightpunch.GetComponent<CapsuleCollider>().enabled = true;
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
		
		rightpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	
	/// <summary>
	/// Same facing logic as punchBtn, but it plays "attack1" and arms the left punch collider
	/// instead. The left kick collider is switched off after the sound starts.
	/// </summary>
	void punchBtn2()
	{
		aniControl = true;
		GetComponent<Animator>().Play("attack1");
		GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject enemy in enemies)
		{
			if(enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			
			{
				if(enemy != null)
				{
					transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));
				}	
			}	
		}
		foreach(GameObject enemyB in benemies)
		{
			if(enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemyB != null)
				{
					transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));
				}	
			}	
		}
		leftpunch.GetComponent<CapsuleCollider>().enabled = true;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftpunch.GetComponent<AudioSource>().PlayOneShot(punchsound);
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
	}
	/// <summary>
	/// Plays "attack2" and, after the same facing pass, leaves only the right kick collider
	/// enabled.
	/// </summary>
	void kickBtn()
	{
		aniControl = true;
		GetComponent<Animator>().Play("attack2");
		GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject enemy in enemies)
		{
			if(enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemy != null)
				{
					transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));	
				}
			}	
		}
		foreach(GameObject enemyB in benemies)
		{
			if(enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemyB != null)
				{
					transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));	
				}
			}	
		}
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = true;
		rightkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
		leftkick.GetComponent<CapsuleCollider>().enabled = false;
	}
	
	/// <summary>
	/// Plays "attack4" and, after the same facing pass, leaves only the left kick collider enabled.
	/// </summary>
	void kickBtn2()
	{
		aniControl = true;
		GetComponent<Animator>().Play("attack4");
		GetComponent<Animator>().SetBool("isReact",false);
		foreach(GameObject enemy in enemies)
		{
			if(enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemy != null)
				{
					transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));	
				}
			}	
		}
		foreach(GameObject enemyB in benemies)
		{
			if(enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemyB != null)
				{
					transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));	
				}
			}	
		}
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = false;
		leftkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	/// <summary>
	/// Switches the eye lasers on by enabling TargetDefiner and the line renderers on the first two
	/// children, then starts Laseroff to switch them off one second later. Each call starts its own
	/// timer, so the lasers go off one second after the earliest timer still running.
	/// </summary>
	void B_Fire()
	{
		aniControl = true;
		iseyeslaser = true;
		GetComponent<Animator>().Play("idle");
		EyeLasers.GetComponent<TargetDefiner>().enabled = true;
		EyeLasers.transform.GetChild(0).gameObject.GetComponent<LineRenderer>().enabled = true;
		EyeLasers.transform.GetChild(1).gameObject.GetComponent<LineRenderer>().enabled = true;
		StartCoroutine("Laseroff");
	
	}
	/// <summary>
	/// Plays "Fly" with the same facing pass. Unlike the other attacks, it enables both kick
	/// colliders together and disables both punches.
	/// </summary>
	void Fly()
	{
		aniControl = true;
		GetComponent<Animator>().Play("Fly");
		foreach(GameObject enemy in enemies)
		{
			if(enemy != null && Vector3.Distance(enemy.transform.position, transform.position) <= enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			
			{
				if(enemy != null)
				{
					transform.LookAt(new Vector3(enemy.transform.position.x, enemy.transform.position.y - 0.15f, enemy.transform.position.z));	
				}	
			}	
		}
		foreach(GameObject enemyB in benemies)
		{
			if(enemyB != null && Vector3.Distance(enemyB.transform.position, transform.position) <= enemyB.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
			{
				if(enemyB != null)
				{
					transform.LookAt(new Vector3(enemyB.transform.position.x, enemyB.transform.position.y - 0.15f, enemyB.transform.position.z));
				}	
			}	
		}
		leftpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightpunch.GetComponent<CapsuleCollider>().enabled = false;
		rightkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<CapsuleCollider>().enabled = true;
		leftkick.GetComponent<AudioSource>().PlayOneShot(punchsound);
	}
	/// <summary>
	/// Enters flight: sets isFlying, raises the hero 10 units and tells the tagged camera to run
	/// f_herofly. Among the first eight button children it shows only index 6, and it shows the
	/// cash bar. OnControllerColliderHit reverses exactly this set on ground contact, so btns needs
	/// at least eight children and the two lists must be changed together.
	/// </summary>
	void Fly_Girl()
	{
		aniControl = true;
		isFlying = true;
		GetComponent<Animator>().Play("Flying Mode");
		GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herofly");
		transform.position = new Vector3 (transform.position.x ,transform.position.y + 10,transform.position.z);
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
	/// Toggles the camera on alternate calls: the first call sends f_herostart, and the second
	/// sends f_herofly and resets the counter, so calls 1, 2, 3 give start, fly, start.
	/// </summary>
	void CamChange()
	{
	
		camchangecount++;
		if(camchangecount == 1)
		{
			GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herostart");
		}
		if(camchangecount == 2)
		{
			camchangecount = 0;
			GameObject.FindWithTag("maincamera2").SendMessageUpwards("f_herofly");
		}
	
	}
	/// <summary>
	/// In C# &amp;&amp; binds tighter than ||, so this reads (Enemy and Action) or (BEnemy and
	/// Action): a hit counts only while the current state on layer 0 is tagged "Action". Each
	/// qualifying contact lowers the enemy's enemylifecount by one and spawns that enemy's blood
	/// particles one unit above it, destroyed after one second.
	/// </summary>
	void OnCollisionEnter(Collision hit)
	{
		if(hit.collider.tag == "Enemy" && GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action")||
	       hit.collider.tag == "BEnemy" && GetComponentInParent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Action"))
		{

				print ("Hit with " + hit.collider.name);
				hit.collider.gameObject.GetComponent<Animator>().Play("hit");
				hit.gameObject.GetComponent<AudioSource>().PlayOneShot(hitsound);
				hit.gameObject.GetComponent<EnemyController>().enemylifecount--;
				GameObject currentparticles = Instantiate(hit.gameObject.GetComponent<EnemyController>().bloodparticles,new Vector3(hit.transform.position.x ,hit.transform.position.y + 1, hit.transform.position.z),hit.transform.rotation);
				Destroy(currentparticles,1);
			
		}
	}
	/// <summary>
	/// Leaving contact with any enemy disables the CapsuleCollider on this object itself, not the
	/// limb colliders.
	/// </summary>
	void OnCollisionExit(Collision hit)
	{
		if(hit.collider.tag == "Enemy" ||hit.collider.tag == "BEnemy")
		{

			print ("Hit with " + hit.collider.name);
			
			GetComponent<CapsuleCollider>().enabled = false;
			
		}
	}
	/// <summary>
	/// Called only when a CharacterController on this object moves into a collider. Each tag is
	/// tested separately, so the checks below are not exclusive.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(hit.collider.tag == "Cash")
		{
			hit.collider.gameObject.GetComponent<AudioSource>().PlayOneShot(cashcollection);
			Destroy(hit.collider.gameObject);
			// For example, three cash pickups add 300 to the running total.
			TotalCash = TotalCash + 100;
		}
		if(hit.collider.tag == "traffic")
		{
			hit.gameObject.GetComponent<CharterScript>().enabled = false;
		}
		if(hit.collider.tag == "chair") 
		{
			isBomb = true;
		}
		// Landing counts only while isFlying is true. Clearing the flag first means later ground
		// contacts do not restore the buttons and camera again.
		if(hit.collider.tag == "ground" && isFlying == true) 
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
			GetComponent<Animator>().Play("idle");
			GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar2");
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("door"))
		{
			redcar.SetActive(true);
			greencar.SetActive(true);
			yellowcar.SetActive(true);
			// Disables the hummer's BoxCollider and turns off its trigger mode while the three
			// cars are shown.
			hummercar.gameObject.GetComponent<BoxCollider>().enabled = false;
			hummercar.gameObject.GetComponent<BoxCollider>().isTrigger = false;
			
		}

	
	}
	void OnTriggerExit(Collider other)
	{

		if(other.gameObject.CompareTag("shop"))
		{
			suitedman.GetComponent<Animation>().Play("idle");
		}
	}
	/// <summary>
	/// Waits ten seconds of scaled time, then re-enables CharterScript on c1 and c2.
	/// </summary>
	IEnumerator start()
	{
		yield return new WaitForSeconds(10);
		c1.gameObject.GetComponent<CharterScript>().enabled = true;
		c2.gameObject.GetComponent<CharterScript>().enabled = true;
	}
	/// <summary>
	/// Holds the hit reference for five seconds, then re-enables CharterScript on the hit transform
	/// and tyrerotate on its first four children. The transform therefore needs at least four
	/// children, each with that component.
	/// </summary>
	IEnumerator TrafficOn(ControllerColliderHit hit)
	{
		yield return new WaitForSeconds(5);
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate>().enabled = true;
	}
	/// <summary>
	/// Same as TrafficOn, but it enables tyrerotate1 on the four children.
	/// </summary>
	IEnumerator TrafficOn1(ControllerColliderHit hit)
	{
		yield return new WaitForSeconds(5);
		hit.transform.GetComponent<CharterScript>().enabled = true;
		hit.transform.GetChild(0).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(1).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(2).GetComponent<tyrerotate1>().enabled = true;
		hit.transform.GetChild(3).GetComponent<tyrerotate1>().enabled = true;
	}
	/// <summary>
	/// The flag is set before the first yield, so any copy started in a later frame exits at once.
	/// WaitForSeconds follows scaled time, so both waits must finish before timeScale is set to
	/// zero; a wait placed after that line would never end. The success dialog comes from the
	/// GameDialogs component on the object tagged "MainCamera".
	/// </summary>
	IEnumerator LevelComplete()
	{
		if (islevelcomplete) yield break;
		islevelcomplete = true;
		
		yield return new WaitForSeconds(0.01f);
		btns.SetActive(false);
		joysticks.SetActive(false);
		
		pasuebtn.SetActive(false);
		yield return new WaitForSeconds(2);

		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}
	/// <summary>
	/// Waits two seconds, silences the plane's AudioSource, waits three more, then shows success
	/// and freezes scaled time. Unlike LevelComplete, it has no flag stopping repeated runs.
	/// </summary>
	IEnumerator LevelComplete2()
	{
		
		yield return new WaitForSeconds(2);
		plane.GetComponent<AudioSource>().enabled = false;
		yield return new WaitForSeconds(3);
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}
	IEnumerator Laseroff()
	{
		yield return new WaitForSeconds(1);
		iseyeslaser = false;
		EyeLasers.GetComponent<TargetDefiner>().enabled = false;
		EyeLasers.transform.GetChild(0).gameObject.GetComponent<LineRenderer>().enabled = false;
		EyeLasers.transform.GetChild(1).gameObject.GetComponent<LineRenderer>().enabled = false;
	}
	/// <summary>
	/// After three seconds it sets isBombmessage and hides the bomb message text.
	/// </summary>
	IEnumerator textoffbomb()
	{
		yield return new WaitForSeconds(3);
		isBombmessage = true;
		BombMessage.gameObject.SetActive(false);
	}
}
