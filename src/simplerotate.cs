/*
 * Rotates a UI element clockwise in fixed 72-degree steps instead of turning it smoothly.
 */
using UnityEngine;
using UnityEngine.UI;

public class simplerotate : MonoBehaviour {

	RectTransform rectComponent;
	Image imageComp;
	public float rotateSpeed = 200f;
	float currentvalue = 0;

	// Use this for initialization
	void Start () {
		rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {


		currentvalue += Time.deltaTime * rotateSpeed;
		// Truncating to int snaps the angle to steps; currentvalue 2.7 gives -144 degrees.
		rectComponent.transform.rotation = Quaternion.Euler(0,0,-72*(int)currentvalue);

	}
}
