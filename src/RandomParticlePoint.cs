/*
 * On each inspector change, restarts the particle system and simulates normalizedTime seconds,
 * children included.
 */
using UnityEngine;

public class RandomParticlePoint : MonoBehaviour {
	
	[Range(0,1)]
	public float normalizedTime;
	
	void OnValidate () 
	{
		GetComponent<ParticleSystem>().Simulate( normalizedTime, true, true );
	}
}
