/*
 * On each inspector change, poses the Animator's Walk state at a fixed or random normalized time.
 */
using UnityEngine;

public class RandomAnimationPoint : MonoBehaviour {
	
	public bool randomize;
	
	[Range(0,1)]
	public float normalizedTime;
	
	void OnValidate () 
	{
		GetComponent<Animator>().Update(0);
		
		GetComponent<Animator>().Play("Walk", 0, randomize ? Random.value : normalizedTime);
	}
}
