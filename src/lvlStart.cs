/*
 * Sets up the opening state of a level. Start resets static counters and flags shared with
 * HeroController and CarController and hides the HUD. By scene build index, it then either shows
 * MD right away (scenes 4–17) or starts the lvlstart001 intro (scene 3). Each lvlstartNNN
 * coroutine scripts a timed intro by playing Animator or legacy Animation clips and audio on the
 * enemy, citizen and gunman objects, then hides those actors, turns carcamera off, turns
 * carcontrols on and shows MD. Btn_Play ends the intro by enabling spawners or extra actors for
 * its scene index, hiding MD and revealing the hero, HUD and minimap images. Only lvlstart001 is
 * started from this class's own code.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class lvlStart : MonoBehaviour {

	public GameObject hero;
	public GameObject buttons;
	public GameObject joyssticks;
	/// <summary>
	/// Turned on at the end of every intro coroutine and on scene load for indexes 4–17, and turned
	/// off again by Btn_Play.
	/// </summary>
	public GameObject MD;
	public GameObject timebg;
	public GameObject target;
	public GameObject paused;
	public GameObject lifebg;
	public GameObject pause;
	public GameObject map;
	public GameObject Desti;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	/// <summary>
	/// The intro coroutines never switch this field or maincamera; only carcamera is turned off
	/// when an intro ends.
	/// </summary>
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
	/// Static, so its value survives scene loads and lives apart from any one instance; Start sets
	/// it back to false every time a level loads.
	/// </summary>
	public static bool istimecomplete;

	public Text lvlfailmessage;

	/// <summary>
	/// Static like istimecomplete and reset in Start for the same reason, so each play of a level
	/// starts from false.
	/// </summary>
	static bool particlesstart = false;

	// Use this for initialization
	void Start () {
		// Static fields on other classes keep their values when a scene reloads, so these counters
		// are zeroed here; without this, counts from an earlier play would carry into the new one.
		HeroController.carcount=0;
		CarController.destinationcount=0;
		// Hides the HUD until Btn_Play shows lifebg, pause and target again; Btn_Play never
		// re-shows timebg.
		timebg.SetActive(false);
		target.SetActive(false);
		lifebg.SetActive(false);
		pause.SetActive(false);
		particlesstart=false;
		istimecomplete=false;

		// Clears the completion and bomb flags kept on HeroController for the same reload reason
		// as the counters above.
		HeroController.islevelcomplete=false;
		HeroController.isBomb=false;
		// Scene indexes 4 through 17 inclusive show MD at once, so the player can press play
		// without waiting for an intro. Scene 3 waits for lvlstart001 to show MD. Any other index
		// gets neither.
		if (Application.loadedLevel==4 || Application.loadedLevel==5 || Application.loadedLevel==6 || Application.loadedLevel==7 || Application.loadedLevel==8 || Application.loadedLevel==9 || Application.loadedLevel==10 || Application.loadedLevel==11 || Application.loadedLevel==12 || Application.loadedLevel==13 || Application.loadedLevel==14 || Application.loadedLevel==15 || Application.loadedLevel==16 || Application.loadedLevel==17) {
			MD.SetActive(true);
		}
		if (Application.loadedLevel == 3) {
			// Started by string name, so renaming lvlstart001 without updating this string stops
			// the intro from running.
			StartCoroutine ("lvlstart001");	
		}
	}

	/// <summary>
	/// Timeline: at 6.5 s enemy1's CharterScript is turned off; at 8.5 s enemy2 is hidden, MD
	/// appears and control passes from carcamera to carcontrols. WaitForSeconds uses scaled time,
	/// so this timeline stretches or stops with Time.timeScale.
	/// </summary>
	IEnumerator lvlstart001 () {
		yield return new WaitForSeconds(6.5f);
		enemy1.GetComponent<CharterScript> ().enabled = false;
		yield return new WaitForSeconds(2);
		enemy2.SetActive (false);
		MD.SetActive (true);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
	}

	/// <summary>
	/// Runs about 4.3 s in total (0.1 + 1 + 1.7 + 1.5). enemy1 and enemy2 are driven through
	/// Animator, while citizen, enemy3 and enemy4 use legacy Animation. Each object must carry the
	/// matching component, or GetComponent returns null and the call throws, which halts the
	/// coroutine before the hand-over to car controls.
	/// </summary>
	IEnumerator lvlstart002 () {
		yield return new WaitForSeconds(0.1f);
		citizen.GetComponent<Animation> ().Play ("react");
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("kick");
		enemy2.GetComponent<Animator> ().Play ("kick");
		yield return new WaitForSeconds(1);
		// Turns on CharterScript for enemy3 and enemy4 one second into the scene, at the same time
		// as their run clips start.
		enemy3.GetComponent<CharterScript> ().enabled = true;
		enemy4.GetComponent<CharterScript> ().enabled = true;
		enemy3.GetComponent<AudioSource> ().enabled = true;
		enemy3.GetComponent<Animation> ().Play ("run");
		enemy4.GetComponent<Animation> ().Play ("run");
		yield return new WaitForSeconds(1.7f);
		enemy1.GetComponent<AudioSource> ().Stop ();
		// The citizen's sound is started by enabling its AudioSource rather than calling Play,
		// which gives audio only if that source is set to Play On Awake.
		citizen.GetComponent<AudioSource> ().enabled = true;
		citizen.GetComponent<Animation> ().Play ("death");
		// Hides both newposition markers while the citizen's death clip plays, 2.8 s in.
		newposition.SetActive (false);
		newposition2.SetActive (false);
		enemy1.GetComponent<Animator> ().Play ("idle");
		enemy2.GetComponent<Animator> ().Play ("idle");
		// After another 1.5 s, every actor is hidden, fixpos is shown and the car camera hands
		// over to carcontrols.
		yield return new WaitForSeconds(1.5f);
		MD.SetActive (true);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		fixpos.SetActive (true);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
	}

	/// <summary>
	/// Runs 6.0 s (0.1 + 3 + 0.9 + 2). The citizen's death and the enemies' return to idle all
	/// happen together at 3.1 s.
	/// </summary>
	IEnumerator lvlstart003 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("punch");
		enemy2.GetComponent<Animator> ().Play ("kick");
		enemy3.GetComponent<Animator> ().Play ("ralling");
		citizen.GetComponent<Animation> ().Play ("react");
		yield return new WaitForSeconds(3);
		citizen.GetComponent<AudioSource> ().enabled = true;
		enemy1.GetComponent<AudioSource> ().Stop ();
		citizen.GetComponent<Animation> ().Play ("death");
		enemy1.GetComponent<Animator> ().Play ("idle");
		enemy2.GetComponent<Animator> ().Play ("idle");
		enemy3.GetComponent<Animator> ().Play ("idle");
		yield return new WaitForSeconds(0.9f);	
		// enemy4's audio is enabled 0.9 s after the death clip, so its sound follows the
		// citizen's.
		enemy4.GetComponent<AudioSource> ().enabled = true;
		yield return new WaitForSeconds(2);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		// gunman is hidden here, whereas lvlstart004, lvlstart006, lvlstart011 and lvlstart013 end
		// with gunman shown.
		gunman.SetActive (false);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s. enemy1 and enemy2 take turns, 2 s apart, through enabled AudioSources and "talk"
	/// states. At the end gunman and fixpos are left active for gameplay.
	/// </summary>
	IEnumerator lvlstart004 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().enabled = true;
		enemy1.GetComponent<Animator> ().Play ("talk");
		enemy3.GetComponent<Animator> ().Play ("idle");
		enemy4.GetComponent<Animator> ().Play ("idle");
		citizen.GetComponent<Animator> ().Play ("walk");
		yield return new WaitForSeconds(2);
		enemy2.GetComponent<AudioSource> ().enabled = true;
		enemy2.GetComponent<Animator> ().Play ("talk");
		yield return new WaitForSeconds(4);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (true);
		fixpos.SetActive (true);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 5.1 s. enemy1 plays "talk" first and enemy2 joins 2 s later. The citizen here uses
	/// legacy Animation, not Animator.
	/// </summary>
	IEnumerator lvlstart005 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<Animator> ().Play ("talk");
		enemy2.GetComponent<Animator> ().Play ("idle");
		citizen.GetComponent<Animation> ().Play ("idle");
		yield return new WaitForSeconds(2);
		enemy2.GetComponent<Animator> ().Play ("talk");
		yield return new WaitForSeconds(3);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 4.1 s. Both shooters' audio is stopped before their objects are hidden, and gunman is
	/// left active.
	/// </summary>
	IEnumerator lvlstart006 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy2.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("shoot");
		enemy2.GetComponent<Animator> ().Play ("shoot");
		yield return new WaitForSeconds(4);
		enemy2.GetComponent<AudioSource> ().Stop ();
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (true);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s. Besides the actors, Animator states are played on the particle, blast and
	/// position objects, so each of those must carry an Animator with the named state. All of them
	/// are hidden at the end, including fixpos.
	/// </summary>
	IEnumerator lvlstart007 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("sit talk");
		enemy2.GetComponent<Animator> ().Play ("sit talk");
		enemy3.GetComponent<Animator> ().Play ("talk");
		enemy4.GetComponent<Animator> ().Play ("ralling");
		gunparticles2.GetComponent<Animator> ().Play ("ralling");
		gunParticlesPos2.GetComponent<Animator> ().Play ("ralling");
		gunParticlesPos3.GetComponent<Animator> ().Play ("ralling");
		blastparticlespos.GetComponent<Animator> ().Play ("react");
		gunman.GetComponent<Animator> ().Play ("punch");
		newposition.GetComponent<Animator> ().Play ("walk");
		newposition2.GetComponent<Animator> ().Play ("walk");
		fixpos.GetComponent<Animator> ().Play ("walk");
		yield return new WaitForSeconds(2);
		// The second beat comes 2 s after the first: blastparticlespos plays "kick", gunman plays
		// "react" and the citizen plays "talk".
		blastparticlespos.GetComponent<Animator> ().Play ("kick");
		gunman.GetComponent<Animator> ().Play ("react");
		citizen.GetComponent<Animator> ().Play ("talk");
		yield return new WaitForSeconds(4);
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy3.SetActive (false);
		enemy2.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (false);
		citizen.SetActive (false);
		gunparticles2.SetActive (false);
		gunParticlesPos2.SetActive (false);
		gunParticlesPos3.SetActive (false);
		blastparticlespos.SetActive (false);
		newposition.SetActive (false);
		newposition2.SetActive (false);
		fixpos.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 8.6 s (0.1 + 3.5 + 2 + 3). enemy3 and enemy4 leave at 3.6 s and enemy1 and enemy2 leave
	/// at 5.6 s. The citizen's CharterScript is then turned on and given 3 s before the citizen is
	/// hidden.
	/// </summary>
	IEnumerator lvlstart008 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("gunwalk");
		enemy2.GetComponent<Animator> ().Play ("walk");
		enemy3.GetComponent<Animation> ().Play ("walk");
		yield return new WaitForSeconds(3.5f);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		yield return new WaitForSeconds(2);
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		citizen.GetComponent<CharterScript> ().enabled = true;
		yield return new WaitForSeconds(3);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s. All of this coroutine's clips use legacy Animation. enemy4 is switched on at 2.1
	/// s and is not hidden at the end, so it stays in the scene during play.
	/// </summary>
	IEnumerator lvlstart009 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animation> ().Play ("idle");
		enemy2.GetComponent<Animation> ().Play ("idle");
		enemy3.GetComponent<Animation> ().Play ("idle");
		yield return new WaitForSeconds(2);
		citizen.SetActive (false);
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.GetComponent<Animation> ().Play ("death");
		enemy2.GetComponent<Animation> ().Play ("death");
		enemy3.GetComponent<Animation> ().Play ("death");
		enemy2.GetComponent<AudioSource> ().enabled = true;
		enemy4.SetActive (true);
		yield return new WaitForSeconds(4);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 5.1 s. At 2.1 s the markers and fixpos are hidden as enemy3 plays its death clip.
	/// enemy1's audio stops then, while enemy2's audio runs until 5.1 s.
	/// </summary>
	IEnumerator lvlstart010 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy2.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("shoot");
		enemy2.GetComponent<Animator> ().Play ("shoot");
		yield return new WaitForSeconds(2);
		enemy3.GetComponent<AudioSource> ().enabled = true;
		newposition.SetActive (false);
		newposition2.SetActive (false);
		fixpos.SetActive (false);
		enemy3.GetComponent<Animation> ().Play ("death");
		enemy1.GetComponent<Animator> ().Play ("idle");
		enemy2.GetComponent<Animator> ().Play ("idle");
		enemy1.GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds(3);
		enemy2.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy4.SetActive (false);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 4.1 s. enemy2's audio starts 1 s after enemy1's and both stop together before the
	/// hand-over.
	/// </summary>
	IEnumerator lvlstart011 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("idle");
		yield return new WaitForSeconds(1);
		enemy2.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(3);
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy2.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (true);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s. At 2.1 s enemy1 and enemy2 swap from "react"/"punch" to "kick"/"react" and the
	/// citizen switches to "talk".
	/// </summary>
	IEnumerator lvlstart012 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("react");
		enemy2.GetComponent<Animator> ().Play ("punch");
		enemy3.GetComponent<Animator> ().Play ("ralling");
		enemy4.GetComponent<Animator> ().Play ("ralling");
		citizen.GetComponent<Animator> ().Play ("ralling");
		yield return new WaitForSeconds(2);
		enemy1.GetComponent<Animator> ().Play ("kick");
		enemy2.GetComponent<Animator> ().Play ("react");
		citizen.GetComponent<Animator> ().Play ("talk");
		yield return new WaitForSeconds(4);
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy3.SetActive (false);
		enemy2.SetActive (false);
		enemy4.SetActive (false);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s. enemy3's audio is started with Play here, but only enemy1's and enemy2's audio
	/// are stopped before the actors are hidden.
	/// </summary>
	IEnumerator lvlstart013 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy3.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("shoot");
		enemy2.GetComponent<Animator> ().Play ("shoot");
		yield return new WaitForSeconds(2);
		enemy2.GetComponent<AudioSource> ().enabled = true;
		// Only the first newposition marker is hidden in this intro; newposition2 is left as it
		// was.
		newposition.SetActive (false);
		enemy2.GetComponent<Animator> ().Play ("death");
		yield return new WaitForSeconds(4);
		enemy2.GetComponent<AudioSource> ().Stop ();
		enemy1.GetComponent<AudioSource> ().Stop ();
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (true);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 6.1 s and mirrors lvlstart004, except that the citizen idles and gunman is hidden
	/// instead of shown.
	/// </summary>
	IEnumerator lvlstart014 () {
		yield return new WaitForSeconds(0.1f);
		enemy1.GetComponent<AudioSource> ().enabled = true;
		enemy1.GetComponent<Animator> ().Play ("talk");
		enemy3.GetComponent<Animator> ().Play ("idle");
		enemy4.GetComponent<Animator> ().Play ("idle");
		citizen.GetComponent<Animator> ().Play ("idle");
		yield return new WaitForSeconds(2);
		enemy2.GetComponent<AudioSource> ().enabled = true;
		enemy2.GetComponent<Animator> ().Play ("talk");
		yield return new WaitForSeconds(4);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (false);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
		MD.SetActive (true);
	}

	/// <summary>
	/// Runs 5.3 s (0.1 + 1 + 1.7 + 1 + 1.5). The citizen and gunman each play "react" at the start
	/// and "death" 1 s apart, with each voice enabled just before its clip.
	/// </summary>
	IEnumerator lvlstart015 () {
		yield return new WaitForSeconds(0.1f);
		citizen.GetComponent<Animation> ().Play ("react");
		gunman.GetComponent<Animation> ().Play ("react");
		enemy1.GetComponent<AudioSource> ().Play ();
		enemy1.GetComponent<Animator> ().Play ("kick");
		enemy2.GetComponent<Animator> ().Play ("kick");
		yield return new WaitForSeconds(1);
		enemy3.GetComponent<CharterScript> ().enabled = true;
		enemy4.GetComponent<CharterScript> ().enabled = true;
		enemy3.GetComponent<AudioSource> ().enabled = true;
		enemy3.GetComponent<Animation> ().Play ("run");
		enemy4.GetComponent<Animation> ().Play ("run");
		yield return new WaitForSeconds(1.7f);
		citizen.GetComponent<AudioSource> ().enabled = true;
		citizen.GetComponent<Animation> ().Play ("death");
		yield return new WaitForSeconds(1);
		gunman.GetComponent<AudioSource> ().enabled = true;
		gunman.GetComponent<Animation> ().Play ("death");
		enemy1.GetComponent<AudioSource> ().Stop ();

		newposition.SetActive (false);
		newposition2.SetActive (false);
		enemy1.GetComponent<Animator> ().Play ("idle");
		enemy2.GetComponent<Animator> ().Play ("idle");
		yield return new WaitForSeconds(1.5f);
		// MD is shown before the actors are hidden. Everything happens in the same frame, so this
		// order makes no visible difference.
		MD.SetActive (true);
		enemy1.SetActive (false);
		enemy2.SetActive (false);
		enemy3.SetActive (false);
		enemy4.SetActive (false);
		gunman.SetActive (false);
		fixpos.SetActive (true);
		citizen.SetActive (false);
		carcamera.SetActive (false);
		carcontrols.SetActive (true);
	}

	/// <summary>
	/// Starts play. Being public, it can be bound to a UI Button's OnClick. It does not stop a
	/// running intro coroutine, so an intro still in progress will later show MD again and
	/// re-enable carcontrols.
	/// </summary>
	public void Btn_Play() {
		// Enables the EnemySpawner on this same GameObject for scene indexes 3, 4, 6, 7, 9, 10 and
		// 12. Each of those scenes needs that component here, or the call throws.
		if (Application.loadedLevel==3 || Application.loadedLevel==4 || Application.loadedLevel==6 || Application.loadedLevel==7 || Application.loadedLevel==9 || Application.loadedLevel==10 || Application.loadedLevel==12) {
			GetComponent<EnemySpawner> ().enabled = true;
		}
		// Scenes 8, 14 and 17 reveal the newposition marker and enemy1 only when play starts.
		if (Application.loadedLevel==8 || Application.loadedLevel==14 || Application.loadedLevel==17) {
			newposition.SetActive (true);
			enemy1.SetActive (true);
		}
		// On scene 3 only car1 to car3 get an active MapMarker; car4 is left unchanged.
		if (Application.loadedLevel==3) {
			car1.GetComponent<MapMarker> ().isActive=true;
			car2.GetComponent<MapMarker> ().isActive=true;
			car3.GetComponent<MapMarker> ().isActive=true;
		}
			// The following steps run on every scene, whatever branches were taken above.
			MD.SetActive (false);
			lifebg.SetActive (true);
			pause.SetActive (true);
			hero.SetActive (true);
			target.SetActive (true);
			buttons.SetActive (true);
			joyssticks.SetActive (true);
			// Minimap images are reached by child index: child 0, its child 0, that child's child
			// 1, and child 0's child 1. Reordering the map hierarchy changes which images turn on,
			// and a missing index makes GetChild throw, which stops the steps after it.
			map.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			map.transform.GetChild (0).GetChild (0).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			map.transform.GetChild (0).GetChild (1).GetComponent<UnityEngine.UI.Image> ().enabled = true;
	}
}
