/*
 * Prepares a level's HUD when the scene loads, switches the level into play mode when Btn_Play is
 * pressed, and holds two coroutines that stage a failure before the failed dialog. Start resets
 * static flags and counters shared with HeroController and CarController, hides the HUD, and shows
 * MD for scene indices 4 to 17. Btn_Play hides MD, shows the HUD and minimap, and enables
 * EnemySpawner and TimeController on this same GameObject. Both failure coroutines hide the
 * controls and the minimap pieces that Btn_Play shows, wait, then open GameDialogs.Dia_Failed and
 * set Time.timeScale to 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class lvlStart1 : MonoBehaviour
{

	public GameObject hero;
	public GameObject buttons;
	public GameObject joyssticks;
	/// <summary>
	/// Shown by Start for scene indices 4 to 17 and hidden again by Btn_Play, so it stays up only
	/// until play begins.
	/// </summary>
	public GameObject MD;
	public GameObject timebg;
	public GameObject target;
	public GameObject paused;
	public GameObject lifebg;
	public GameObject pause;
	public GameObject map; 
	public GameObject mainCamera2;
	public GameObject maincamera;
	public GameObject enemyFake;
	public GameObject gunParticlesPos; 
	public GameObject gunparticles;
	public GameObject gunParticlesPos2; 
	public GameObject gunparticles2;
	public GameObject gunParticlesPos3; 
	public GameObject gunparticles3;

	public GameObject blastparticlespos;
	public GameObject blastparticles;

	public GameObject newposition;
	public GameObject newposition2;
	public GameObject fixpos;
	public GameObject gunman;
	public GameObject carcontrols;
	public GameObject carcamera;
	public GameObject Ccontrol;
	GameObject clone;
	GameObject clone2;
	GameObject clone3;
	GameObject blastclone;

	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject citizen;

	public AudioClip hitsound;
	public AudioClip punchsound;

	public Material[] newtexs;

	/// <summary>
	/// Static fields keep their values across scene loads and are shared by every instance, which
	/// is why Start clears both of them.
	/// </summary>
	static bool particlesstart=false;
	public static bool istimecomplete=false;


	public Text lvlfailmessage;



	void Start ()
	{

		// These static counters would otherwise carry over from the previous level or a replay,
		// because static fields survive scene loads.
		HeroController.carcount = 0;
		CarController.destinationcount=0;
		// The HUD stays hidden until Btn_Play, which turns lifebg, pause and target back on but
		// leaves timebg as set here.
		timebg.SetActive (false);
		target.SetActive (false);
		lifebg.SetActive (false);
		pause.SetActive (false);

		particlesstart=false;
		istimecomplete=false;
		HeroController.islevelcomplete = false;
		HeroController.isBomb = false;
		
		// Covers every scene index from 4 through 17. For any other index, MD keeps whatever
		// active state it had in the scene.
		if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10  || Application.loadedLevel == 11 || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel==17 ) {
			MD.SetActive(true);
		}



	}

	IEnumerator LevelFailed()
	{
		yield return new WaitForSeconds (0.1f);
	
		// Child order in the hierarchy matters here. Child 0 jumps straight to the "death" state
		// with Play, while child 1 is moved there through Animator bools.
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().SetBool ("isidle", false);
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().Play ("death");
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isDead",true);
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isAttack1",false);
		
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		
		// This is the same five-piece minimap path that Btn_Play re-enables, so changing the map
		// hierarchy means updating both lists.
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;


		// SendMessageUpwards calls SetTar on mainCamera2 and on each of its ancestors. With the
		// default options, Unity logs an error if no component has that method.
		mainCamera2.SendMessageUpwards ("SetTar");
		// The 3 second real-time wait lets the death animations play. Once timeScale is 0, any
		// later scaled WaitForSeconds in other coroutines stops advancing.
		yield return new WaitForSeconds (3.0f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}

	
	
	
	
	/// <summary>
	/// The explosion variant of failure. It hides the controls and minimap, spawns a short blast at
	/// newposition, drops newposition under physics, and detaches newposition2 to play its death
	/// animation before the failed dialog.
	/// </summary>
	IEnumerator LevelFailed2()
	{
		yield return new WaitForSeconds (0.01f);
		mainCamera2.SendMessageUpwards ("Dead");
	
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;

		// spawn house blast
		
		GameObject houseblast = Instantiate (blastparticles, newposition.transform.position, newposition.transform.rotation);
		// The blast clone lives for 0.5 seconds only, so the effect needs to fit inside that time.
		Destroy (houseblast, 0.5f);
		
		// Adding a Rigidbody makes newposition fall under gravity from this point on.
		newposition.AddComponent<Rigidbody> ();
		newposition.GetComponent<AudioSource> ().enabled = false;
		
		// remove parenting on explosion
		
		newposition2.transform.parent = null;
		// Audio moves from newposition to newposition2. newposition2 now has no parent, so the
		// blast no longer carries it along.
		newposition2.GetComponent<AudioSource>().enabled=true;
		
		newposition2.transform.GetChild (0).GetChild (3).gameObject.SetActive (false);
		
		// newposition2 uses the legacy Animation component, so "death" must be a clip on that
		// component and not an Animator state.
		newposition2.GetComponent<Animation>().CrossFade("death");
		// After 4 seconds the failed dialog opens and the game freezes with timeScale 0.
		yield return new WaitForSeconds (4.0f);

		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}







	public void Btn_Play()
	{
		if (Application.loadedLevel == 3) {

		}

		// Every scene index from 4 through 17 enables EnemySpawner in one of these branches. For
		// index 3 or any index outside that range, the spawner keeps its scene state.
		if (Application.loadedLevel == 4) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 5) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 6) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 7 || Application.loadedLevel == 12 || Application.loadedLevel == 17) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 8 || Application.loadedLevel == 9) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 10) {
			GetComponent<EnemySpawner>().enabled=true;
		}

		if (Application.loadedLevel == 11 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 ) {
			GetComponent<EnemySpawner>().enabled=true;
		}
		// MD is hidden and the HUD, hero and controls are turned on together, so the hero exists
		// only once play has started.
		MD.SetActive (false);
		lifebg.SetActive (true);
		pause.SetActive (true);
		hero.SetActive (true);
		target.SetActive (true);
		buttons.SetActive (true);
		joyssticks.SetActive (true);
		
		map.transform.GetChild (0).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = true;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = true;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = true;

		// TimeController is enabled last, so the level timer starts only after the HUD and spawner
		// are live.
		GetComponent<TimeController>().enabled=true;
	}



}
