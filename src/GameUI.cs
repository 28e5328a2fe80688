/*
 * Runs level flow from a static kill counter and a Mode switch. Mode 0 is play: Escape moves to 2,
 * and the player is re-found if it is lost. Mode 1 disables the player and starts the failure
 * sequence. Mode 2 only disables the player. Either ending shows a dialog on the MainCamera and
 * sets timeScale to 0.
 */
using UnityEngine;using System.Collections;
public class GameUI:MonoBehaviour{public GUISkin skin;public Texture2D Logo;public int Mode;GameManager game;PlayerController play;bool completing;
/// <summary>
/// The static counters are zeroed here so that a reloaded scene starts its kill target from
/// nothing.
/// </summary>
WeaponController weapon;public TextMesh armor;public static int count = 0;public static int soundoff = 0;public GameUI(){}void Start(){count = 0;soundoff = 0;game=(GameManager)FindObjectOfType(typeof(GameManager));play=(PlayerController)FindObjectOfType(typeof(PlayerController));weapon=play.GetComponent<WeaponController>();}
/// <summary>
/// The target depends on the scene build index; for example, scene 8 completes at 11 and scene 15
/// at 15. The test is equality, so it only fires while count is exactly the target.
/// </summary>
void Update(){if (Application.loadedLevel == 2 && count == 4){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 3 && count == 4){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 4 && count == 7){StartCoroutine("lvlComplete");}
		if (Application.loadedLevel == 5 && count == 5){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 6 && count == 6){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 7 && count == 9){StartCoroutine("lvlComplete");}
		if (Application.loadedLevel == 8 && count == 11){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 9 && count == 7){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 10 && count == 9){StartCoroutine("lvlComplete");}
		if (Application.loadedLevel == 11 && count == 13){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 12 && count == 6){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 13 && count == 11){StartCoroutine("lvlComplete");}
		if (Application.loadedLevel == 14 && count == 8){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 15 && count == 15){StartCoroutine("lvlComplete");}if (Application.loadedLevel == 16 && count == 15){StartCoroutine("lvlComplete");}
	}	public void OnGUI(){if(skin)GUI.skin=skin;switch(Mode){case 0:if(Input.GetKeyDown(KeyCode.Escape))Mode=2;if(play){play.Active=true;GUI.skin.label.alignment=TextAnchor.UpperLeft;GUI.skin.label.fontSize=30;GUI.skin.label.alignment=TextAnchor.UpperLeft;}else{play=(PlayerController)FindObjectOfType(typeof(PlayerController));weapon=play.GetComponent<WeaponController>();}break;case 1:if(play){play.Active=false;}if(soundoff==0)StartCoroutine("lvlfailed");break;case 2:if(play){play.Active=false;}break;}}
	IEnumerator lvlfailed()
	{
		// Cancels a pending success so that a failure that happens first cannot be overridden.
		StopCoroutine ("lvlComplete");
		soundoff = 1;
		yield return new WaitForSeconds (2);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		// Stops lvlComplete again in case count reached its target during the two-second wait.
		StopCoroutine ("lvlComplete");
		Time.timeScale = 0;
	}
	IEnumerator lvlComplete()
	{
		if (completing) yield break;
		completing = true;
		// Waits one scaled second, which lets the final kill play out before time is frozen.
		yield return new WaitForSeconds (1);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		// Cancels a pending failure so that only the success dialog remains.
		StopCoroutine ("lvlfailed");
		Time.timeScale = 0;
	}
}
