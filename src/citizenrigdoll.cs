/*
 * Holds a ragdoll still at start by making every Rigidbody on the object and its children
 * kinematic, and fills hp from maxHp.
 */
using UnityEngine;

public class citizenrigdoll : MonoBehaviour
{
	private int hp;
	public int maxHp = 10;
	void SetKinematic(bool newValue)
	{
		Rigidbody[] rigidbodies =
			GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in rigidbodies)
		{
			rb.isKinematic = newValue;
		}
	}
	// Use this for initialization
	void Start()
	{
		SetKinematic(true);
		hp = maxHp;
	}

	// Update is called once per frame
	void Update()
	{

	}

	
}
