/*
 * Loads the scene named "level" plus LevelSelection.lnumber in the background and fills the image
 * to match the load progress; for example, lnumber 3 loads "level3".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class loadingbar : MonoBehaviour {

	RectTransform rectComponent;
	Image imageComp;
	public float speed;
	AsyncOperation asych;



	// Use this for initialization
	IEnumerator Start () {
		asych=Application.LoadLevelAsync("level"+LevelSelection.lnumber);
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
		imageComp.fillAmount = 0;
		yield return asych;
	}
	
	// Update is called once per frame
	void Update () {

		if (imageComp.fillAmount!=1) {
			imageComp.fillAmount = asych.progress;
		} else {
			imageComp.fillAmount = 0;
		}

	
	}
}
