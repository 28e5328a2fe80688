/*
 * Level-select screen. On wake it normalizes the saved LevelOpen count, then every frame it
 * unlocks that many level buttons in order. Clicks play a sound, and a chosen level number is kept
 * in the static lnumber while the loading screen is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LevelSelection : MonoBehaviour
{
	
	public bool check;
	public GameObject backBtn,loading;
	public GameObject left;

	public GameObject rite;

	public GameObject secpart1;

	public GameObject secpart2;
	
	public GameObject lev;
private    RaycastHit hit;
	
	public  GameObject button01;
	
    public  GameObject[] levels;
	
private 	GameObject lockicon;

	public int levelOpen; 
	public static int lnumber;

	public AudioClip bsound;
	AndroidJavaClass exitClass;
	AndroidJavaObject  exitClassObject;
	void Awake()
	{
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		// A missing key reads as 0, so a fresh install starts with the first level open; a stored
		// 16 is capped to 15.
		if (PlayerPrefs.GetInt ("LevelOpen") == 0)
		{
			PlayerPrefs.SetInt ("LevelOpen", 1);
		}
		
		if(PlayerPrefs.GetInt ("LevelOpen") == 16)
		{						
			PlayerPrefs.SetInt ("LevelOpen", 15);
		}
		
		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
		
	}

	void  Start () 
	{
		lnumber = 0;
		if (Application.platform == RuntimePlatform.Android){
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog"); //Calling Java function
		}
	}
	
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)  && Application.platform == RuntimePlatform.Android) 
		{
			// On Android the back key loads the scene two build indices below this one.
			Application.LoadLevel(Application.loadedLevel - 2);
		}
		// The first levelOpen entries get their Button enabled and child 0, their lock icon,
		// hidden. For example, LevelOpen 3 unlocks levels[0] to levels[2]. The levels array must
		// hold at least levelOpen entries.
		for (int i = 0; i < levelOpen; i++) 
		{
			levels [i].GetComponent<Button> ().enabled = true;
			lockicon = levels [i].transform.GetChild(0).gameObject;
			lockicon.SetActive(false);
		}

	
	
		check =  Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
		if (check && Input.GetMouseButtonDown(0))
		{
			GetComponent<AudioSource>().PlayOneShot(bsound);
			if (hit.collider != null && hit.collider.gameObject != backBtn
			    && hit.collider.gameObject != left && hit.collider.gameObject != rite)
			{
			}
			
			if(hit.collider.gameObject == backBtn)
			{
			}	
		}
	}
	
	public void button(int lnum)
	{
		lnumber = lnum;
		loading.SetActive(true);
	}

	public void backbuttton()
	{
		Application.LoadLevel(0);
	}	
	
}
