/*
 * Checks each frame for crashes around the helicopter by casting four rays from raycube: forward,
 * left and right up to 5 units, and down up to 1 unit. A side hit on anything not tagged ground,
 * heli, Player, destination or landingcols spawns the blast prefab and starts levelfailed. A hit
 * on a landingcols object while build index 3 is loaded starts LevelComplete instead. The down ray
 * also sets HeroController.helionground. HeliPerson starts offdest, which parks a dummy helicopter
 * and hands control to the player on foot. Both ending coroutines open a dialog from GameDialogs
 * on the MainCamera-tagged object and set Time.timeScale to 0. Once either has started, the checks
 * stop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HelicopterController : MonoBehaviour
{
	public GameObject player, raycube;
	Ray ray;
	/// <summary>
	/// Nothing in this class assigns these offsets, so each stays at the zero vector and every ray
	/// starts exactly at raycube's position.
	/// </summary>
	Vector3 frontoffSets, leftoffSets, rightoffSets,downoffSets;
	RaycastHit hit, lefthit, righthit, downhit;
	public GameObject blast,helicopter,helicopterdummy,helicoptertopersonbtn,helijoy1,helijoy2,personjoy, destination, pbtn, racecontrols, alljoysticks,allbuttons,map,newhelidummy;
    
	public Text lvlfailmessage;
	/// <summary>
	/// Raised when the crash or the landing starts, so each happens once.
	/// </summary>
	bool ended;

	void Start ()
	{

	}

	void Update ()
	{
		if (ended) return;
		// Physics.Raycast normalizes the direction, so the ray's length of 15 only affects the
		// debug line. Hits count only within the 5-unit maxDistance.
		Vector3 frontRadar = raycube.transform.TransformDirection (Vector3.forward * 15f);
		Debug.DrawRay (raycube.transform.position + frontoffSets, (frontRadar), Color.red);
		if (Physics.Raycast (raycube.transform.position + frontoffSets, (frontRadar), out hit, 5f)) {
			// The check excludes listed tags instead of naming allowed ones, so any other tag,
			// including Untagged, counts as a crash.
			if (hit.collider.tag != "ground" && hit.collider.tag != "heli" && hit.collider.tag != "Player"&& hit.collider.tag != "destination"&& hit.collider.tag!="landingcols") {
				print (hit.collider.name + " FrontRay Hit With");

				Instantiate (blast, raycube.transform.position, raycube.transform.rotation);
				StartCoroutine (levelfailed ());
			}
			// landingcols is left out of the crash test above, so outside build index 3 touching
			// it does nothing at all.
			if (hit.collider.tag == "landingcols") {
				if (Application.loadedLevel == 3) {
					player.transform.parent = null;
					player.transform.GetComponent<Animator> ().Play ("Fly");
					// A single MoveTowards call moves the player at most 2 units toward the
					// helicopter in this frame.
					player.transform.position = Vector3.MoveTowards (player.transform.position, helicopter.transform.position, 2f);
					GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar3");
					StartCoroutine ("LevelComplete");
				}
			}
		}


		Vector3 leftRadar = raycube.transform.TransformDirection (Vector3.left * 15f);
		Debug.DrawRay (raycube.transform.position + leftoffSets, (leftRadar), Color.red);
		if (Physics.Raycast (raycube.transform.position + leftoffSets, (leftRadar), out lefthit, 5f)) {
			if (lefthit.collider.tag != "ground" && lefthit.collider.tag != "heli" && lefthit.collider.tag != "Player" && lefthit.collider.tag != "destination" && lefthit.collider.tag != "landingcols") {
				print (lefthit.collider.name + " LeftRay Hit With");
				Instantiate (blast, raycube.transform.position, raycube.transform.rotation);
				StartCoroutine (levelfailed ());
			}
			if (lefthit.collider.tag == "landingcols") {
				if (Application.loadedLevel == 3) {
					StartCoroutine ("LevelComplete");
				}
			}
		}



		Vector3 rightRadar = raycube.transform.TransformDirection (Vector3.right * 15f);
		Debug.DrawRay (raycube.transform.position + rightoffSets, (rightRadar), Color.red);
		if (Physics.Raycast (raycube.transform.position + rightoffSets, (rightRadar), out righthit, 5f)) {
			if (righthit.collider.tag != "ground" && righthit.collider.tag != "heli" && righthit.collider.tag != "Player" && righthit.collider.tag != "destination" && righthit.collider.tag!="landingcols") {
				print (righthit.collider.name + " RightRay Hit With");
				Instantiate (blast, raycube.transform.position, raycube.transform.rotation);
				StartCoroutine (levelfailed ());
			}
			if (righthit.collider.tag == "landingcols") {
				if (Application.loadedLevel == 3) {
					StartCoroutine ("LevelComplete");
				}
			}
		}

		// This ray is only 1 unit long, so it reacts only to what is directly under the aircraft.
		Vector3 downRadar = raycube.transform.TransformDirection (Vector3.down * 1f);
		Debug.DrawRay (raycube.transform.position + downoffSets, (downRadar), Color.red);
		if (Physics.Raycast (raycube.transform.position + downoffSets, (downRadar), out downhit, 1f)) {
			// helionground is false while ground or a HeliCop object lies within 1 unit below, and
			// true when the ray hits nothing.
			if (downhit.collider.tag == "ground") {
				print ("hittingground");
				HeroController.helionground = false;
			} else if (downhit.collider.tag == "HeliCop") {
				HeroController.helionground = false;
			} else if (downhit.collider.tag == "landingcols") {
				if (Application.loadedLevel == 3) {
					StartCoroutine ("LevelComplete");
				}
			} else {
				print (downhit.collider.name + " BackRay Hit With");
				Instantiate (blast, raycube.transform.position, raycube.transform.rotation);
				StartCoroutine (levelfailed ());
			}
		} else {
			HeroController.helionground = true;
		}

	}

	void HeliPerson ()
	{
		StartCoroutine ("offdest");
	}

	/// <summary>
	/// The 0.1-second delay lets the blast appear before the camera target changes and the controls
	/// and map images are hidden. The 2.5-second wait then gives time before the failure dialog.
	/// </summary>
	IEnumerator levelfailed()
	{
		ended = true;
		yield return new WaitForSeconds (0.1f);
		GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar3");
		pbtn.SetActive (false);
		alljoysticks.SetActive (false);
		// The child indices depend on the map's hierarchy order: its first child, that child's
		// first child, the grandchild's second child, and the first child's second child.
		// Reordering the map breaks these lookups.
		map.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		map.transform.GetChild (0).GetChild (1).GetComponent<Image> ().enabled = false;
		allbuttons.SetActive (false);
		yield return new WaitForSeconds (2.5f);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Hands control from the helicopter to the player. It resets TimeController.vehicletaken,
	/// shows a dummy where the helicopter is, and puts the player at this object's first child. It
	/// then turns on the on-foot buttons (mybtns children 0–3 and 16) and the person joystick,
	/// hides the helicopter controls and destination, and disables the helicopter last.
	/// </summary>
	IEnumerator offdest()
	{
		yield return new WaitForSeconds (0.1f);
		TimeController.vehicletaken = 0;
		helicopterdummy.SetActive (true);

		// The pose is copied while the helicopter is still active, so the dummy replaces it in the
		// same place.
		helicopterdummy.transform.position = helicopter.transform.position;
		helicopterdummy.transform.rotation = helicopter.transform.rotation;

		GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
		player.SetActive (true);
		player.GetComponent<Animator> ().Play ("idle");
		player.GetComponent<Animator> ().SetBool ("isReact", false);
		player.transform.position = transform.GetChild (0).transform.position;
		GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (16).gameObject.SetActive (true);
		helicoptertopersonbtn.SetActive (false);
		helijoy1.SetActive (false);
		helijoy2.SetActive (false);
		personjoy.SetActive (true);
		destination.SetActive (false);
		helicopter.SetActive (false);
	}

	IEnumerator LevelComplete()
	{
		ended = true;
		// The camera retargets after a very short delay, and the controls are hidden one second
		// later.
		yield return new WaitForSeconds (0.01f);
		GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar3");
		yield return new WaitForSeconds (1f);

		// This runs once, not every frame, so it moves this object only a single step of 5 ×
		// deltaTime toward a point 7 units along −x from destination. At 60 fps that is about 0.08
		// units.
		transform.position = Vector3.MoveTowards (transform.position, new Vector3(destination.transform.position.x-7f,destination.transform.position.y,destination.transform.position.z), 5f * Time.deltaTime);

		allbuttons.SetActive (false);
		alljoysticks.SetActive (false);
		pbtn.SetActive (false);
		yield return new WaitForSeconds (5f);
		player.transform.parent = null;

		// Clearing the parent first and then attaching the helicopter to the player makes the
		// helicopter follow the player's Fly movement.
		helicopter.transform.parent = null;
		helicopter.transform.parent = player.transform;
		player.transform.GetComponent<Animator> ().Play ("Fly");
		player.transform.position = Vector3.MoveTowards (player.transform.position, helicopter.transform.position, 0.5f*Time.deltaTime);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		// Setting timeScale to 0 pauses the game behind the success dialog, and scaled waits in
		// any running coroutine stop advancing.
		Time.timeScale = 0f;
	}

}
