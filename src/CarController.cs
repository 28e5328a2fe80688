/*
 * Runs the player car in a mission-based driving game. It tracks the car's health and an enemy's
 * hit count, reacts to collisions with named destination colliders, and switches the player
 * between driving and walking. Update polls both counters every frame: it fills a health bar,
 * recolors parts of person1 as enemy hits add up, and starts a one-time blast and a fail or
 * success sequence. OnCollisionEnter finds each destination by collider name. It parks or swaps
 * the car, toggles controls and cameras, sets the static destinationcount that PersonBtn later
 * reads, and starts a coroutine. That coroutine either hands driving back after a scripted walk or
 * shows a dialog and sets Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using DG;
using UnityEngine.UI;

public class CarController : MonoBehaviour
{
	public GameObject player;
	private GameObject[] enemies;
	public GameObject carcontrols;
	public GameObject joysticks;
	public GameObject carcamera;
	public GameObject car;
	public GameObject peronbtn;
	public GameObject redcardummy;
	public GameObject pbtn;
	public GameObject racecontrols;
	public GameObject alljoysticks;
	public GameObject allbuttons;
	public GameObject map;
	public Text message;
	public Text message2;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start does not reset it. Arrivals set it
	/// to 1, 2 or 3, and PersonBtn reads it to decide whether to re-enable the red car's map
	/// marker.
	/// </summary>
	public static int destinationcount = 0;
	public GameObject person1;
	public GameObject person2;
	public GameObject destinationpoint;
	public GameObject destinationpoint2;
	public GameObject parkpos;
	public GameObject oldmannewpos;
	public GameObject parkpos2;
	public GameObject destinationpoint3;
	public GameObject fireparticles;
	public GameObject blastparticles;
	public GameObject person3;
	public float trafficdist;
	public Material theNewMaterial;
	/// <summary>
	/// Car health as a fraction, used directly as the health bar's fillAmount. Each costly hit
	/// removes 0.15, so from 1.0 six hits leave about 0.1 and the seventh reaches about -0.05,
	/// which triggers the failure branch in Update.
	/// </summary>
	public float lifecar = 1.0f;
	/// <summary>
	/// Counts down on each collision with an "ECar" collider. In scene 6, each step below 5
	/// recolors one more child of person1's first child, and reaching 0 ends the level.
	/// </summary>
	public int enemycarlife = 5;
	public GameObject lifescar;
	public GameObject lifeperson;
	/// <summary>
	/// Static flag set on reaching "destination lvl9". Start clears it because a static value would
	/// otherwise carry over from an earlier run.
	/// </summary>
	public static bool level9 = false;
	/// <summary>
	/// Latches so the failure blast and coroutine start once, although Update keeps seeing negative
	/// health on every later frame.
	/// </summary>
	public bool ourlifeend = false;
	/// <summary>
	/// Same one-shot latch for the enemy's destruction sequence in scene 6.
	/// </summary>
	bool enemylifeend;
	public GameObject newdummycar;
	public GameObject newdummycar2;
	public GameObject gunuse;
	public GameObject dummygreencar;
	public GameObject healthbar;
	
	/// <summary>
	/// Resets the per-run counters and latches on load, including the static level9.
	/// </summary>
	void Start ()
	{
		enemycarlife = 5;
		lifecar = 1.0f;
		level9 = false;
		trafficdist = 0.0f;
		ourlifeend = false;
	}
	
	void Update ()
	{
		if (Application.loadedLevel == 6) {
						// The thresholds add up: at enemycarlife 2, children 0, 1 and 2 all carry
						// the new material. They are reassigned every frame, not only when the
						// count changes.
						if (enemycarlife <= 4) {
								person1.transform.GetChild (0).GetChild (0).GetComponent<Renderer> ().material = theNewMaterial;
						}
						if (enemycarlife <= 3) {
								person1.transform.GetChild (0).GetChild (1).GetComponent<Renderer> ().material = theNewMaterial;
						}
						if (enemycarlife <= 2) {
								person1.transform.GetChild (0).GetChild (2).GetComponent<Renderer> ().material = theNewMaterial;
						}
						if (enemycarlife <= 1) {
								person1.transform.GetChild (0).GetChild (3).GetComponent<Renderer> ().material = theNewMaterial;
						}
						// The latch keeps the blast, the script disable and the LevelComplete
						// coroutine from starting again on each later frame.
						if (enemycarlife <= 0 && !enemylifeend) {
								enemylifeend = true;
								person1.transform.GetChild (0).GetChild (4).GetComponent<Renderer> ().material = theNewMaterial;
								Instantiate (blastparticles, person1.transform.position, person1.transform.rotation);
								person1.GetComponent<CharterScript> ().enabled = false;
								// Makes this car's own Rigidbody kinematic, so physics no longer
								// moves it while the success sequence runs.
								transform.GetComponent<Rigidbody> ().isKinematic = true;
								StartCoroutine ("LevelComplete");
						}
				}
		// The test includes zero. A citizen hit sets health to exactly 0, which shows an empty bar
		// but skips this blast branch; that path starts levelfailed itself.
		if (lifecar >= 0) {
			healthbar.GetComponent<Image>().fillAmount=lifecar;
				} else if (!ourlifeend) {
			ourlifeend=true;
						allbuttons.SetActive (false);
						alljoysticks.SetActive (false);
						// This blast copy is destroyed after 2 seconds, while the failure UI is
						// hidden and the dialog follows from levelfailed.
						GameObject blast = Instantiate (blastparticles, transform.position, transform.rotation);
						Destroy (blast, 2.0f);
						message.gameObject.SetActive (false);
						message2.gameObject.SetActive (true);
						message2.text = "Drive Carefully !";
						StartCoroutine (levelfailed ());
				}
				
		// In scenes 5, 18 and 19, while HeroController.ispointing is set, re-activates the map
		// markers of destinations that still exist. The null checks matter because arrival
		// branches Destroy these objects, and Unity compares destroyed objects equal to null.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 18 || Application.loadedLevel == 19) {
						if (HeroController.ispointing == true) {
								if (destinationpoint) {
										destinationpoint.GetComponent<MapMarker> ().isActive = true;
								}
				
								if (destinationpoint2) {
										destinationpoint2.GetComponent<MapMarker> ().isActive = true;
								}
				
								if (destinationpoint3) {
										destinationpoint3.GetComponent<MapMarker> ().isActive = true;
								}
						}
				}
		
	}

	void PersonBtn ()
	{
		HeroController.ispointing = false;
		TimeController.vehicletaken = 0;
		redcardummy.SetActive (true);
		redcardummy.GetComponent<CharterScript> ().enabled = false;
		lifeperson.SetActive (true);
		lifescar.SetActive (false);

		if (HeroController.carcount == 1) {
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
				}
		if (HeroController.carcount == 2) {
			if(Application.loadedLevel==10)
			{
			// The three checks all set the same flag. So destinationcount 0, 1 or 2 re-enables the
			// marker, while 3, set by "destination 3", leaves it unchanged. The same pattern
			// repeats for carcount 3, 5, 6 and 8 in their scenes.
			if(destinationcount==0 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==1 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==2 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			}
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.1f, transform.position.z);
				}
		if (HeroController.carcount == 3) {
			if(Application.loadedLevel==10)
			{
			if(destinationcount==0 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==1 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==2 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			}
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.4f, transform.position.z);
				}
		if (HeroController.carcount == 4) {
			if(Application.loadedLevel==5 && destinationcount==0)
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.7f, transform.position.z);
				}
		if (HeroController.carcount == 5) {
			if(Application.loadedLevel==15 || Application.loadedLevel==19 )
			{
			if(destinationcount==0 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==1 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==2 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			}
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.1f, transform.position.z);
				}
		if (HeroController.carcount == 6) {
			if(Application.loadedLevel==19)
			{
			if(destinationcount==0 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==1 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==2 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			}
						redcardummy.transform.position = transform.position;
				}
		if (HeroController.carcount == 7) {
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.83f, transform.position.z);
				}
		if (HeroController.carcount == 8) {
			if(Application.loadedLevel==16)
			{
			if(destinationcount==0 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==1 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			if(destinationcount==2 )
			{
				redcardummy.GetComponent<MapMarker>().isActive=true;
			}
			}
						redcardummy.transform.position = new Vector3 (transform.position.x, transform.position.y - 0.7f, transform.position.z);
				}
		redcardummy.transform.rotation = transform.rotation;
		player.SetActive (true);
		player.GetComponent<Animator> ().Play ("idle");
		player.GetComponent<Animator> ().SetBool ("isReact", false);
        // The walking player appears at the position of the car's first child transform.
        player.transform.position = transform.GetChild (0).transform.position;
		// Each line repeats the tag search and enables a fixed child index (0 to 3 and 16) of the
		// "mybtns" object, so the button layout depends on that child order.
		GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (16).gameObject.SetActive (true);
		peronbtn.SetActive (false);
		carcontrols.SetActive (false);
		// FindWithTag returns only active objects, so this finds the car camera only while it is
		// still active.
		GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
		// SendMessageUpwards calls SetTar2 on the object tagged "maincamera2" and on each of its
		// parents that has such a method.
		GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
		joysticks.SetActive (true);
		car.SetActive (false);
	}

	void B_FireTank ()
	{
	}
	
	void OnCollisionEnter (Collision col)
	{

		// Any collider whose tag is none of these six costs 0.15 health and vibrates the device.
		// "walkers" is not exempt, so a citizen hit also subtracts here before the walkers branch
		// sets health to 0.
		if (col.collider.tag != "ground" && col.collider.tag != "destination" && col.collider.tag != "Player" && col.collider.tag != "CPlayer" && col.collider.tag != "Enemy" && col.collider.tag != "ECar") {
			print ("Car is Hitting with some Objects");
			lifecar -= 0.15f;
			Handheld.Vibrate ();
				}

		// Hitting a citizen fails the level at once. The walker's script is disabled and it plays
		// "death", and levelfailed starts here, since health of 0 does not trigger Update's
		// failure branch.
		if (col.collider.tag == "walkers") {
			message.text = "Car hit with Citizen !";
			col.gameObject.GetComponent<CharterScript> ().enabled = false;
			col.collider.gameObject.GetComponent<Animation>().CrossFade("death");
			lifecar = 0;
			message.gameObject.SetActive (true);
			StartCoroutine (levelfailed ());
				}
		// Enemy cars are exempt from the health loss above and instead count down enemycarlife.
		if (col.collider.tag == "ECar") {
						enemycarlife--;
						Handheld.Vibrate ();
				}
		// The arrival branches below match collider names exactly, and case matters: "destination
		// 2" and "Destination 2" take different paths. They are separate ifs, but a collider has
		// one name, so at most one branch runs per contact.
		if (col.collider.name == "destination") {
			destinationcount=1;
			destinationpoint.GetComponent<MapMarker>().isActive=false;
			car.transform.position = parkpos.transform.position;
			car.transform.rotation = parkpos.transform.rotation;
			destinationpoint.SetActive (false);
			// The destination is destroyed as well as hidden; Update and later branches must
			// null-check it.
			Destroy (destinationpoint);
			car.GetComponent<Rigidbody> ().isKinematic = true;
			carcontrols.SetActive (false);
			peronbtn.SetActive (false);
			GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
			
			GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("Destiantion1Cam");
			// Scene 4 uses DriveCar, which plays a legacy Animation walk. Other scenes use
			// DriveCar001, which drives Animator bools.
			if(Application.loadedLevel==4)
			{
				StartCoroutine ("DriveCar");
			}
			else
			{
				StartCoroutine ("DriveCar001");
			}
		}
		// Same parking steps as "destination" but without the camera cut, then DriveCarLevel5.
		if (col.collider.name == "destination 001") {
			
			destinationcount=1;
				destinationpoint.GetComponent<MapMarker>().isActive=false;
				car.transform.position = parkpos.transform.position;
				car.transform.rotation = parkpos.transform.rotation;
				Destroy (destinationpoint);
				car.GetComponent<Rigidbody> ().isKinematic = true;
				carcontrols.SetActive (false);
				peronbtn.SetActive (false);
				StartCoroutine ("DriveCarLevel5");
		}
		// Parking steps as for "destination 001", followed by DriveCarLevel7's walk.
		if (col.collider.name == "destination levl7") {
			
			destinationcount=1;
				destinationpoint.GetComponent<MapMarker>().isActive=false;
				car.transform.position = parkpos.transform.position;
				car.transform.rotation = parkpos.transform.rotation;
				Destroy (destinationpoint);
				car.GetComponent<Rigidbody> ().isKinematic = true;
				carcontrols.SetActive (false);
				peronbtn.SetActive (false);
				StartCoroutine ("DriveCarLevel7");
		}

		// Second stop: the car is parked at parkpos2, and person1 is re-shown at oldmannewpos with
		// CharterScript disabled. DriveCar2 then enables charterscript2 to walk it.
		if (col.collider.name == "destination 2") {
			destinationcount=2;
				destinationpoint2.GetComponent<MapMarker>().isActive=false;
				car.transform.position = new Vector3 (parkpos2.transform.position.x, parkpos2.transform.position.y, parkpos2.transform.position.z);
				car.transform.rotation = parkpos2.transform.rotation;
				destinationpoint2.SetActive (false);
				Destroy (destinationpoint2);
				car.GetComponent<Rigidbody> ().isKinematic = true;
				carcontrols.SetActive (false);
				GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
				person1.GetComponent<CharterScript> ().enabled = false;
				peronbtn.SetActive (false);
				person1.SetActive (true);
				person1.transform.position = oldmannewpos.transform.position;
				person1.transform.rotation = oldmannewpos.transform.rotation;
				GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("Destiantion2Cam");
				StartCoroutine ("DriveCar2");
		}
		// Capitalized name: removes the touched object itself, freezes the car and completes the
		// level.
		if (col.collider.name == "Destination 2") {
						Destroy (col.collider.gameObject);
						car.GetComponent<Rigidbody> ().isKinematic = true;
						carcontrols.SetActive (false);
						StartCoroutine ("LevelComplete");
				}
		// Instead of parking the real car, shows newdummycar at parkpos2. It then switches to
		// on-foot play next to the dummy and enables EnemySpawner on the main camera. The real car
		// is deactivated, so its collisions stop.
		if (col.collider.name == "destination 22") {
			TimeController.vehicletaken=0;
			destinationcount=2;
				destinationpoint2.GetComponent<MapMarker>().isActive=false;

				newdummycar.SetActive (true);
				newdummycar.transform.position = new Vector3 (parkpos2.transform.position.x, parkpos2.transform.position.y, parkpos2.transform.position.z);
				newdummycar.transform.rotation = parkpos2.transform.rotation;
				destinationpoint2.SetActive (false);
				Destroy (destinationpoint2);
				person2.SetActive (true);
				carcontrols.SetActive (false);
				GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
				GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
				peronbtn.SetActive (false);
				player.SetActive (true);
				player.transform.position = new Vector3 (newdummycar.transform.position.x + 1.0f, newdummycar.transform.position.y, newdummycar.transform.position.z + 1.0f);
				alljoysticks.SetActive (true);
				GameObject.FindWithTag ("myjoysticks").transform.GetChild (0).gameObject.SetActive (true);
            
				GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (16).gameObject.SetActive (true);
				// Besides the usual on-foot buttons, child 18 is enabled and child 9 disabled.
				GameObject.FindWithTag ("mybtns").transform.GetChild (18).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (9).gameObject.SetActive (false);
				allbuttons.SetActive (true);
				car.SetActive (false);
				lifescar.SetActive (false);
				lifeperson.SetActive (true);
				GameObject.FindWithTag ("MainCamera").GetComponent<EnemySpawner> ().enabled = true;
				
		}
		// Like "destination 22", but newdummycar is shown where it already stands and is not moved
		// to a park position. The player is placed 1 unit along x from it, and level9 is set.
		if (col.collider.name == "destination lvl9") {
			level9 = true;
			TimeController.vehicletaken=0;
			destinationcount=1;
			newdummycar.SetActive (true);
			Destroy (destinationpoint);
			person2.SetActive (true);
			person3.SetActive (true);
			carcontrols.SetActive (false);
			GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
			GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
			peronbtn.SetActive (false);
			player.SetActive (true);
			player.transform.position = new Vector3 (newdummycar.transform.position.x + 1.0f, newdummycar.transform.position.y, newdummycar.transform.position.z);
			alljoysticks.SetActive (true);
			GameObject.FindWithTag ("myjoysticks").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (16).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (9).gameObject.SetActive (false);
			allbuttons.SetActive (true);
			car.SetActive (false);
				
		}
		// Final stop of a club run: parks the car, starts person2 and person3 walking, and hides
		// every control. LevelComplete1 then waits 5 seconds before the success dialog.
		if (col.collider.name == "destination Club") {
						TimeController.vehicletaken = 0;
						destinationcount = 2;
						destinationpoint2.GetComponent<MapMarker> ().isActive = false;
						car.transform.position = new Vector3 (parkpos2.transform.position.x, parkpos2.transform.position.y, parkpos2.transform.position.z);
						car.transform.rotation = parkpos2.transform.rotation;
						car.GetComponent<Rigidbody> ().isKinematic = true;
						destinationpoint2.SetActive (false);
						Destroy (destinationpoint2);
						person2.SetActive (true);
						person2.GetComponent<Animator> ().Play ("walk");
						person3.SetActive (true);
						person3.GetComponent<Animator> ().Play ("walk");
						carcontrols.SetActive (false);

						GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
						GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("Destiantion1Cam");
						peronbtn.SetActive (false);
						alljoysticks.SetActive (false);
						allbuttons.SetActive (false);
						StartCoroutine ("LevelComplete1");
				}

		// Shows dummygreencar at parkpos in place of the real car and places the player 3 units
		// along x and 1 along z from it. It also swaps which dummy car is visible.
		if (col.collider.name == "destination levl8") {
			TimeController.vehicletaken=0;
				destinationcount=1;
				dummygreencar.SetActive (true);
				dummygreencar.transform.position = parkpos.transform.position;
				dummygreencar.transform.rotation = parkpos.transform.rotation;
				Destroy (destinationpoint);
				carcontrols.SetActive (false);
				GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
				GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
				peronbtn.SetActive (false);
				player.SetActive (true);
				player.transform.position = new Vector3 (dummygreencar.transform.position.x + 3.0f, dummygreencar.transform.position.y, dummygreencar.transform.position.z + 1.0f);
				alljoysticks.SetActive (true);
				GameObject.FindWithTag ("myjoysticks").transform.GetChild (0).gameObject.SetActive (true);
			
				GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
				GameObject.FindWithTag ("mybtns").transform.GetChild (9).gameObject.SetActive (false);
				newdummycar.SetActive (true);
				newdummycar2.SetActive (false);
				allbuttons.SetActive (true);
				car.SetActive (false);
		}


		// Setting destinationcount to 3 takes it out of the 0 to 2 range that makes PersonBtn
		// re-enable the red car's marker.
		if (col.collider.name == "destination 3") {
			destinationcount=3;
				destinationpoint3.GetComponent<MapMarker>().isActive=false;
				destinationpoint3.SetActive (false);
				peronbtn.SetActive (false);
				Destroy (destinationpoint3);
				car.GetComponent<Rigidbody> ().isKinematic = true;
				StartCoroutine ("LevelComplete");
		}
		// Parks the real car and keeps it active, unlike "destination 22". The player walks from
		// beside it with gunuse shown, and EnemySpawner2 is enabled.
		if (col.collider.name == "destination lvl12") {
			TimeController.vehicletaken=0;
			destinationcount=1;
			car.transform.position = parkpos.transform.position;
			car.transform.rotation = parkpos.transform.rotation;
			car.GetComponent<Rigidbody> ().isKinematic = true;
			Destroy (destinationpoint);
			carcontrols.SetActive (false);
			GameObject.FindWithTag ("carcamera").gameObject.SetActive (false);
			GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
			peronbtn.SetActive (false);
			player.SetActive (true);
			gunuse.SetActive (true);
			player.transform.position = new Vector3 (car.transform.position.x + 3.0f, car.transform.position.y, car.transform.position.z + 1.0f);
			alljoysticks.SetActive (true);
			GameObject.FindWithTag ("myjoysticks").transform.GetChild (0).gameObject.SetActive (true);

			GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (16).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
			GameObject.FindWithTag ("mybtns").transform.GetChild (9).gameObject.SetActive (false);
			GameObject.FindWithTag ("MainCamera").GetComponent<EnemySpawner2> ().enabled = true;
			newdummycar.SetActive (true);
			newdummycar2.SetActive (false);
			allbuttons.SetActive (true);

		}
		// Single-stop finish for this route: the marker and destination are removed and the level
		// completes.
		if (col.collider.name == "Dest Level6") {
			destinationcount=1;
				destinationpoint.GetComponent<MapMarker>().isActive=false;
				destinationpoint.SetActive (false);
				peronbtn.SetActive (false);
				Destroy (destinationpoint);
				car.GetComponent<Rigidbody> ().isKinematic = true;
				StartCoroutine ("LevelComplete");
		}
	}
	
	/// <summary>
	/// Hides controls and map images after 0.1 s, then shows the failure dialog 1 s later.
	/// WaitForSeconds follows scaled time, so both waits must finish before timeScale is set to 0.
	/// After that, any coroutine still waiting this way stops advancing.
	/// </summary>
	IEnumerator levelfailed()
	{
		yield return new WaitForSeconds (0.1f);
		racecontrols.SetActive (false);
		
		pbtn.SetActive (false);
		alljoysticks.SetActive (false);
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		allbuttons.SetActive (false);
		yield return new WaitForSeconds (1);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0;
	}
	
	
	/// <summary>
	/// After 1 s person1 starts walking. About 2.7 s later the car is unfrozen, driving resumes
	/// with its camera, person1 is hidden and destinationpoint2 appears, so control returns about
	/// 3.7 s after arrival.
	/// </summary>
	IEnumerator DriveCar ()
	{
		yield return new WaitForSeconds (1);
		person1.GetComponent<CharterScript> ().enabled = true;
		person1.GetComponent<Animation> ().CrossFade ("walk");
		yield return new WaitForSeconds (2.7f);
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carcontrols.SetActive (true);
		peronbtn.SetActive (true);
		carcamera.SetActive (true);
		person1.SetActive (false);
		destinationpoint2.SetActive (true);
	}
	
	/// <summary>
	/// Same hand-back pattern with a 0.5 s and a 4 s wait, revealing person2 and destinationpoint3
	/// for the final leg.
	/// </summary>
	IEnumerator DriveCar2 ()
	{
		yield return new WaitForSeconds (0.5f);
		person1.GetComponent<charterscript2> ().enabled = true;
		person1.GetComponent<Animation> ().CrossFade ("walk");
		yield return new WaitForSeconds (4.0f);
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carcontrols.SetActive (true);
		carcamera.SetActive (true);
		peronbtn.SetActive (true);
		person1.SetActive (false);
		person2.SetActive (true);
		destinationpoint3.SetActive (true);
	}
	
	/// <summary>
	/// Hides the controls almost at once, then 2 s later shows the success dialog and pauses the
	/// game.
	/// </summary>
	IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (0.01f);
		allbuttons.SetActive (false);
		alljoysticks.SetActive (false);
		pbtn.SetActive (false);
		yield return new WaitForSeconds (2);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Same timing shape as DriveCar (1 s, then 2.3 s) but drives person1 through Animator bools
	/// instead of legacy Animation.
	/// </summary>
	IEnumerator DriveCar001 ()
	{
		yield return new WaitForSeconds (1);
		person1.GetComponent<CharterScript> ().enabled = true;
		person1.GetComponent<Animator> ().SetBool ("isidle", false);
		person1.GetComponent<Animator> ().SetBool ("isRuning", true);
		yield return new WaitForSeconds (2.3f);
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carcontrols.SetActive (true);
		carcamera.SetActive (true);
		peronbtn.SetActive (true);
		person1.SetActive (false);
		destinationpoint2.SetActive (true);
	}
	
	/// <summary>
	/// No walk here: person1 is hidden after 1 s and driving resumes 1 s later. The car camera is
	/// not re-enabled because that arrival branch never turned it off.
	/// </summary>
	IEnumerator DriveCarLevel5 ()
	{
		yield return new WaitForSeconds (1);
		person1.SetActive (false);
		yield return new WaitForSeconds (1);
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carcontrols.SetActive (true);
		peronbtn.SetActive (true);
		destinationpoint3.SetActive (true);
	}
	
	/// <summary>
	/// Starts person1 walking almost at once and hides it 2.3 s later, in the same frame driving
	/// resumes and destinationpoint2 appears.
	/// </summary>
	IEnumerator DriveCarLevel7 ()
	{
		yield return new WaitForSeconds (0.1f);
		
		person1.GetComponent<CharterScript> ().enabled = true;
		person1.GetComponent<Animator> ().Play("walk");
		yield return new WaitForSeconds (2.3f);
		person1.SetActive (false);
		
		car.GetComponent<Rigidbody> ().isKinematic = false;
		carcontrols.SetActive (true);
		peronbtn.SetActive (true);
		destinationpoint2.SetActive (true);
	}
	
	/// <summary>
	/// Does not hide the controls because the "destination Club" branch already did. It only waits
	/// 5 s, shows success and pauses.
	/// </summary>
	IEnumerator LevelComplete1 ()
	{
		
		yield return new WaitForSeconds (5);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		Time.timeScale = 0;
	}
}
