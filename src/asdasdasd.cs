/*
 * Shows the waterfall object when the mouse is pressed over this object's collider.
 */
using UnityEngine;
public class asdasdasd : MonoBehaviour {
	public GameObject water;
	public GameObject waterfall;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown()
	{
		waterfall.SetActive(true);
	}
}
