/*
 * Drives a two-item selection screen: exnumber picks entry 1 or 2, and each frame Update derives
 * the lock state, price text, highlighted model and the static bus and sel values from it. Entry 2
 * is unlocked only while the saved myCash value is at least 2500. Clicks come from a raycast at
 * the mouse position: left or right steps exnumber within 1 to 2, and an object named select loads
 * the next scene only while sel is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class excavatorselectionscript : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	
	/// <summary>
	/// Kept equal to exnumber (1 or 2) and static so other classes can read the chosen entry; Start
	/// sets it back to 1.
	/// </summary>
	public static int bus=1;
	int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
	public GameObject three;
	public GameObject four;
	public static bool sel;
	public TextMesh prices;
	public TextMesh totalSCore;
	bool isChanged;
	// Use this for initialization
	void Start () {
		bus = 1;
		sel = false;
		exnumber = 1;

		totalSCore.text = "Total Score: " + PlayerPrefs.GetInt ("myCash").ToString () + " $";
	}
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape)
           && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }


		if (exnumber == 1) {
			textLocked.SetActive (false);
            sel = true;
            prizeObj.SetActive(false);
			
		}
		else if(exnumber==2)
			
		{
			// Example: with myCash 3000, entry 2 shows unlocked and sel is true; with 2000, the
			// lock text and the 2500 price show, sel is false, and select is ignored.
			if(PlayerPrefs.GetInt("myCash")>=2500){
				textLocked.SetActive(false);
				sel = true;
				prizeObj.SetActive(false);
			}else{
			textLocked.SetActive(true);
			prices.text="Price: 2500 $";
			prizeObj.SetActive(true);
			sel = false;
			}
			
		}

		PlayerPrefs.SetInt ("choice", 1);
		Debug.Log ("update");
		if (exnumber == 1) {
				yellow.SetActive (true);
				three.SetActive (false);
				four.SetActive (false);
				red.SetActive (false);
				bus = 1;
				Debug.Log ("left click" + bus + "xx");
			prices.text = " ";
			} else if (exnumber == 2) {
				yellow.SetActive (false);
				bus = 2;
				three.SetActive (false);
				four.SetActive (false);
				red.SetActive (true);
				Debug.Log ("left click" + bus + "yy");
			}
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// GetMouseButtonDown is true only on the press frame, so one click moves exnumber by
			// one step.
			if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {

				Debug.Log (hit.collider.name);
			if (hit.collider.gameObject == left) {
				Debug.Log ("left click" + bus + string.Empty);
				if (exnumber<2) {
					exnumber += 1;
				}
			}
			if(hit.collider.gameObject==right && exnumber >1){
				Debug.Log ("rite click" + bus + string.Empty);
				exnumber -= 1;
			}

				if (hit.collider.name == "select" && sel) {
					Application.LoadLevel (Application.loadedLevel + 1);
				}
			}
			
		
	}
}
