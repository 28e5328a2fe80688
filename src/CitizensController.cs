/*
 * On a collision with a Bullet-tagged collider, disables this object's CharterScript, cross-fades
 * to the death animation and lowers a shared life count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CitizensController : MonoBehaviour {

    public Text killmessage;
    /// <summary>
    /// Shared by all instances, and each Start resets it to 1.
    /// </summary>
    public static int citizenslife;

	// Use this for initialization
	void Start () {
	
		citizenslife = 1;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision col)
    {
          if(col.collider.tag == "Bullet")
          {
           
              GetComponent<CharterScript>().enabled = false;
              GetComponent<Animation>().CrossFade("death");
              citizenslife--; 
          }
    }
    
}
