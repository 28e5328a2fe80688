/*
 * Spins a UI element clockwise at rotateSpeed degrees per second; 200 gives just over half a turn
 * each second.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleLoading : MonoBehaviour {

	RectTransform rectComponent;
	Image imageComp;
	public float rotateSpeed = 200f;

	// Use this for initialization
	void Start () {
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		// A negative z angle turns the element clockwise on screen.
		rectComponent.Rotate(0f, 0f, -rotateSpeed * Time.deltaTime);
	}
}
