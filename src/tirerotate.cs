/*
 * Spins this wheel 5 degrees about local Z per frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class tirerotate : MonoBehaviour {
	




	void Start () {
	
	}
	
	void Update () {
		
		transform.Rotate(0,0,5);                     	
		
    }
}
