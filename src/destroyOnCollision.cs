/*
 * Moves the object toward the shared static targetPoint by up to 15 units each frame and destroys
 * it on its first collision.
 */
using UnityEngine;

public class destroyOnCollision : MonoBehaviour
{
	public static Vector3 targetPoint;
	// Start is called before the first frame update
	void Start()
    {
	   
    }

    // Update is called once per frame
    void Update()
    {
		transform.position = Vector3.MoveTowards(transform.position, targetPoint, 15);
	}

	
	void OnCollisionEnter(Collision col)
	{
		Destroy(gameObject);
	}
}
