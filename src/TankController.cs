/*
 * Hands control from the tank back to the on-foot player. A dummy tank is placed at this position,
 * the player reappears at the first child, and the on-foot controls return while the tank controls
 * hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankController : MonoBehaviour {

	public GameObject player;
	public GameObject tankdummy;
	public GameObject tank;
	public GameObject peronbtn;
	public GameObject tankjoysticks;
	public GameObject personjoysticks;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void PersonBtnTank()
	{
		tankdummy.SetActive (true);
		// The dummy is activated with its CharterScript disabled.
		tankdummy.GetComponent<CharterScript> ().enabled = false;
		tankdummy.transform.position= transform.position;
		// Asks the object tagged maincamera2, or its parents, to run SetTar2.
		GameObject.FindWithTag ("maincamera2").SendMessageUpwards ("SetTar2");
		player.SetActive (true);
		player.transform.position = transform.GetChild (0).transform.position;
		// Re-enables the first four children of the object tagged mybtns.
		GameObject.FindWithTag ("mybtns").transform.GetChild (0).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (1).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (2).gameObject.SetActive (true);
		GameObject.FindWithTag ("mybtns").transform.GetChild (3).gameObject.SetActive (true);
		peronbtn.SetActive (false);
		tankjoysticks.SetActive (false);
		personjoysticks.SetActive (true);
		tank.SetActive (false);
	}
}
