/*
 * Shows the static kill counter, which playerscript increments, in the count text mesh, and Start
 * zeroes it when the scene loads. The text is refreshed only in scenes with build index 3, 7, 10,
 * 11 or 15, so in other scenes count is left as it is.
 */
using UnityEngine;

public class firearea : MonoBehaviour {
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public float firerate=1;
	public float speed=5.0f;
	public float speed2=50.0f;
	public GameObject fire;
	public GameObject clone;
	public GameObject dragonMouthPosition;
	float nextfire;
	bool check;
	public GameObject cube3;
	public GameObject cube2;
	public GameObject cube1;
	public GameObject groundBase;
	public GameObject touch;
	public static int counter = 0;
	public TextMesh count;
	float step;
	// Use this for initialization
	void Start () {
		
		check = false;
		counter = 0;
		
		
}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevel == 3 || Application.loadedLevel == 7 || Application.loadedLevel == 11 || Application.loadedLevel == 15 ||Application.loadedLevel==10) {

			
			count.text=counter.ToString();
		}
		
	
	}
}
