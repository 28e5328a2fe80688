/*
 * Runs a close-range fistfight between the player and the enemy chosen by DetectEnemyNum.enemyTag,
 * using the shared PlayerDetector.distance. When the player is 1.5 units or more away, Update
 * resets the fight. When the player is in range on scene indices 3, 8 or 13, Update starts the
 * enemy's attack loop and hides parts of the enemy as hits add up. btn_Punch starts enemyReact,
 * which raises enemyLifeCount; counts 1 and 2 each hide one child piece, and count 3 starts
 * enemyDeath. Other scripts share the public static flags, and Start resets them on each load.
 */
using UnityEngine;
using System.Collections;

public class enemyDetector : MonoBehaviour {
	
	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject car1;
	public GameObject car2;
	public GameObject carCam;
	public GameObject carControlls;
	public GameObject    gas;
	public GameObject   back;
	public GameObject   left;
	public GameObject   right;
	public GameObject   handBrake;
	public GameObject mainCam;
	public GameObject joyStick;
	public GameObject playerCube1;
	public GameObject playerCube2;
	public GameObject policeMan;
	public GameObject punchBtn;
	public TextMesh eneCounter;
	public GameObject[] Enemies;
	/// <summary>
	/// Static, so it survives scene loads unless Start clears it; enemyDeath adds one per kill.
	/// </summary>
	public static int enemyCounter;
	public static bool canPunch = true;
	public static bool canPunch2 = true;
	AudioSource audio;
	public AudioClip reactSound;
	public AudioClip punchSound;
	public AudioClip deathSound;
	public GameObject player;
	public GameObject enemy;
	/// <summary>
	/// While true, Update does not start enemyAction; btn_Punch, enemyAction and the reaction
	/// coroutines flip it.
	/// </summary>
	public static bool enemyCanAct;
	public static bool isPoliceActivated;
	public static bool isPoliceDead;
	/// <summary>
	/// Hits on the current enemy: 1 and 2 hide a child piece, 3 kills it and the count goes back to
	/// 0.
	/// </summary>
	public static int enemyLifeCount;
	/// <summary>
	/// Stops a second enemyAction from running while one is mid-attack.
	/// </summary>
	bool acting;
	
	void Start () 
	{
		audio = GetComponent<AudioSource>();
		// Statics outlive the scene, so every load resets them; canPunch starts true so the first
		// punch can land.
		enemyCounter = 0;
		isPoliceDead = false;
		isPoliceActivated = false;
		canPunch = true;	
		canPunch2 = false;
		enemyCanAct = false;
		enemyLifeCount =0;
	}
	
	void Update () 
	{
	// At exactly 1.5, both this reset and the attack branch below run in the same frame.
	if (PlayerDetector.distance >= 1.5f)
			{
			bar2.playerHealth = false;
				enemyCanAct = false;
				GetComponent<LookAtTarget2>().enabled = false;
				enemyLifeCount = 0;
				// Stops the named coroutines so their remaining waits and hits do not play after
				// the player leaves range.
				StopCoroutine("enemyReact"); StopCoroutine("enemyAction"); StopCoroutine("playerReact");
				acting = false;
			DetectEnemyNum.anicontroller =  true;
		}
	
	// This start is requested every frame while in range; the acting flag in enemyAction makes the
	// extra starts exit at once.
	if (!enemyCanAct && PlayerDetector.distance <= 1.5f)
			{
		if (Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13)
		{
				StartCoroutine("enemyAction");
		}
			}
		else if(enemyCanAct == true)
		{
			StopCoroutine("enemyAction");
		}
		
		
		
		
		// enemyTag is 1-based: a tag of 1 reads Enemies[0]. An element that Unity treats as null,
		// such as a destroyed enemy, skips the whole block.
		if (Enemies[DetectEnemyNum.enemyTag - 1]) 
		{
		// Example: the first punch makes enemyLifeCount 1 through enemyReact, so this hides child
		// 1 of the enemy's first child.
		if (enemyLifeCount == 1)
		{
				
				if (Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(1).gameObject)
				{
					Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);	
				}
				
				
				else
				{
					// If that piece is missing, the count jumps to 2, so the next check handles it
					// in this same frame.
					enemyLifeCount = 2;
				}
				
		}
		
		if (enemyLifeCount == 2)
		{
				
				if (Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(2).gameObject)
				{
					Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);	
				}
				
				
				else
				{
					enemyLifeCount = 3;
				}
		}
		
		if (enemyLifeCount == 3)
		{
						// Setting distance to 5 makes the next Update take the reset branch.
						PlayerDetector.distance = 5.0f;
						enemyCanAct = true;
						enemyLifeCount = 0;
				StopCoroutine("enemyReact");
						Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).gameObject.SetActive(false);
				StopCoroutine("enemyReact");
				StopCoroutine("enemyAction");
				StopCoroutine("playerReact");
						StartCoroutine("enemyDeath");
		}
		
		
		
		}
		
}
	public void btn_Punch()
	{
		player.GetComponent<Animation>().CrossFade("attack2");
		enemyCanAct = true;
			// enemyCanAct is set before the range check, so even a punch out of range or during
			// cooldown stops Update from starting the enemy's attack.
			if (PlayerDetector.distance <= 1.5f && canPunch == true)
		{
		canPunch = false;
			
			audio.PlayOneShot(punchSound);
				player.GetComponent<Animation>().CrossFade("attack2");
				StartCoroutine("enemyReact");
				print ("distance = " + PlayerDetector.distance);
		}
		
		print ("Punch working....");
	}
	
	/// <summary>
	/// Counts the hit first and then plays the reaction. canPunch comes back after about 2.15
	/// seconds, so only one punch registers in that window.
	/// </summary>
	IEnumerator enemyReact()
	{
		enemyLifeCount++;
		yield return new WaitForSeconds(0.15f);
		audio.PlayOneShot(reactSound);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("hit");
		yield return new WaitForSeconds(2f);
		enemyCanAct = false;
		canPunch = true;
	}
	
	/// <summary>
	/// One attack takes a 1 second wind-up and then 0.1 second until the hit. If the player has not
	/// punched meanwhile, enemyCanAct is still false and playerReact plays. Setting enemyCanAct to
	/// true afterwards holds off the next attack until playerReact or enemyReact clears it about 2
	/// seconds later.
	/// </summary>
	IEnumerator enemyAction()
	{
		if (acting) yield break;
		acting = true;
		bar2.playerHealth = true;
		yield return new WaitForSeconds(1f);
		audio.PlayOneShot(punchSound);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("attack1");
		yield return new WaitForSeconds(0.1f);
		if (enemyCanAct == false)
		{
		StartCoroutine("playerReact");
		}
		enemyCanAct = true;
		bar2.playerHealth = false;
		acting = false;
	}
	IEnumerator playerReact()
	{
		yield return new WaitForSeconds(0.1f);
		player.GetComponent<Animation>().CrossFade("hit");
		yield return new WaitForSeconds(0.1f);
		audio.PlayOneShot(reactSound);
		yield return new WaitForSeconds(2f);
		enemyCanAct = false;
	}
	/// <summary>
	/// Tags the enemy "Done" at once, plays its death animation and destroys it 2 seconds later.
	/// </summary>
	IEnumerator enemyDeath()
	{
		enemyCounter ++;
		Enemies[DetectEnemyNum.enemyTag-1].tag = "Done";
		yield return new WaitForSeconds(0f);
		audio.PlayOneShot(deathSound);
		Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("death");
		yield return new WaitForSeconds(2f);
			Destroy(Enemies[DetectEnemyNum.enemyTag - 1].gameObject);
			bar2.playerHealth = false;
	}
	
	IEnumerator delay()
	{
		yield return new WaitForSeconds(3);
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so the freeze from timeScale 0 comes only after the 1
	/// second wait.
	/// </summary>
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(1);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
