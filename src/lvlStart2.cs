/*
 * Prepares the level HUD when the scene loads, starts play from Btn_Play, and provides two
 * coroutines that run a staged failure before showing the failed dialog and freezing time. Start
 * clears static state that HeroController and CarController share across scenes and hides the HUD.
 * It shows MD only for scene indices 9 to 17. Btn_Play hides MD, restores the controls and
 * minimap, and enables EnemySpawner and TimeController on this object. The failure coroutines
 * disable the same controls and minimap pieces, wait, then call GameDialogs.Dia_Failed and set
 * Time.timeScale to 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class lvlStart2 : MonoBehaviour
{
	
	public GameObject hero;
	public GameObject buttons;
	public GameObject joyssticks;
	/// <summary>
	/// Shown by Start only for scene indices 9 to 17 and hidden by Btn_Play. In other scenes it
	/// keeps its scene state until Btn_Play hides it.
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
	/// Because these are static, Start has to reset them on every load, or a previous level's
	/// values would still be set.
	/// </summary>
	static bool particlesstart=false;
	public static bool istimecomplete=false;
	public Text lvlfailmessage;
	
	void Start ()
	{
		
		// Statics survive LoadLevel, so the car and destination counts and the level-complete and
		// bomb flags start clean here.
		HeroController.carcount = 0;
		CarController.destinationcount=0;
		// The HUD is hidden until Btn_Play runs. timebg is hidden here and Btn_Play does not show
		// it again.
		timebg.SetActive (false);
		target.SetActive (false);
		lifebg.SetActive (false);
		pause.SetActive (false);
		
		particlesstart=false;
		istimecomplete=false;
		HeroController.islevelcomplete = false;
		HeroController.isBomb = false;

		// MD appears only for scene indices 9 through 17. Lower indices still get EnemySpawner
		// enabled by Btn_Play without MD being shown.
		if (Application.loadedLevel == 9 || Application.loadedLevel == 10  || Application.loadedLevel == 11 || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17) {
			MD.SetActive(true);
		}
		

		
	}
	
	IEnumerator LevelFailed()
	{
		yield return new WaitForSeconds (0.1f);
		
		// Child indices depend on sibling order under enemyFake. Child 0 is forced into "death"
		// with Play, while child 1 switches through its isDead and isAttack1 bools.
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().SetBool ("isidle", false);
		enemyFake.transform.GetChild (0).GetComponent<Animator> ().Play ("death");
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isDead",true);
		enemyFake.transform.GetChild (1).GetComponent<Animator> ().SetBool ("isAttack1",false);
		
		pause.SetActive (false);
		joyssticks.SetActive (false);
		buttons.SetActive (false);
		
		// Disables the same five minimap components that Btn_Play enables, so the two lists must
		// be kept in step.
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetComponent<MapCanvasController> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		
		
		// Calls SetTar on mainCamera2 and on every ancestor that has it. By default, Unity logs an
		// error when there is no receiver.
		mainCamera2.SendMessageUpwards ("SetTar");
		// The 3 second wait gives the death animation time to play before the dialog opens and
		// timeScale goes to 0.
		yield return new WaitForSeconds (3.0f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}
	
	
	
	
	
	/// <summary>
	/// The house-blast failure. The blast spawns at newposition, newposition gets physics, and
	/// newposition2 is unparented to play its legacy "death" clip, with a 4 second pause before the
	/// failed dialog.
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
		// Removes the blast clone after half a second.
		Destroy (houseblast, 0.5f);
		
		// From here, newposition is driven by gravity through its new Rigidbody.
		newposition.AddComponent<Rigidbody> ();
		newposition.GetComponent<AudioSource> ().enabled = false;
		
		// remove parenting on explosion
		
		newposition2.transform.parent = null;
		newposition2.GetComponent<AudioSource>().enabled=true;
		
		newposition2.transform.GetChild (0).GetChild (3).gameObject.SetActive (false);
		
		// CrossFade needs a "death" clip on the legacy Animation component.
		newposition2.GetComponent<Animation>().CrossFade("death");
		yield return new WaitForSeconds (4.0f);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}
	

	
	public void Btn_Play()
	{
		if (Application.loadedLevel == 3) {
			
		}
		
		// Scene indices 4 through 17 all end up with EnemySpawner enabled. Index 3 and any other
		// index leave it as it is in the scene.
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
		// Play mode shows the hero, target, controls and life and pause UI at the same moment MD
		// is hidden.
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
		
		// The timer starts only once this button is pressed.
		GetComponent<TimeController>().enabled=true;
		
	}
	
	
	
}
