/*
 * Fills a UI image in a loop, starting again from empty each time it is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingcolorful : MonoBehaviour {

	RectTransform rectComponent;
	Image imageComp;
	public float speed;

	// Use this for initialization
	void Start () {
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
		imageComp.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (imageComp.fillAmount!=1) {
			// fillAmount is clamped to 1, so the reset is reached; with speed 0.5 one cycle takes
			// two seconds.
			imageComp.fillAmount+=Time.deltaTime*speed;
		} else {
			imageComp.fillAmount = 0;
		}

	
	}
}
