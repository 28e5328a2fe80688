/*
 * Turns a UI element counterclockwise at rotateSpeed degrees per second, against the direction of
 * SimpleLoading's spinner.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotatetotate : MonoBehaviour {

	RectTransform rectComponent;
	Image imageComp;
	public float rotateSpeed = 200f;
	bool up;

	// Use this for initialization
	void Start () {
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {


		// A positive z angle gives the counterclockwise turn.
		rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
	}
}
