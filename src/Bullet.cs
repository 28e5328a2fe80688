/*
 * Moves this object forward along its local z at 0.8 units per second for two real-time seconds,
 * about 1.6 units in all, then destroys it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	 private float startTime;

	// Use this for initialization
	void Start () 
    {
         startTime = Time.realtimeSinceStartup;
     }

	// Update is called once per frame
	void Update () {

         if (Time.realtimeSinceStartup - startTime < 2)
		{
				     
           transform.Translate(new Vector3(0, 0, 1.0f) * 0.8f * Time.deltaTime);
	
		}
         else
		{
          Destroy(gameObject);

		}

	}
}
