/*
 * Spins this wheel 5 degrees about local X per frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class tireroatehummer : MonoBehaviour {
	




	void Start () {
	
	}
	
	void Update () {

		transform.Rotate(5,0,0);                     	

    }
}
