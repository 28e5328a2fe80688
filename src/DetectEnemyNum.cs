/*
 * Each frame, casts a one-unit ray forward from this object's position plus frontoffSets. An
 * Enemy-tagged hit acts only when the loaded level is 3, 8 or 13: it copies the enemy's
 * PlayerDetector tag into enemyTag and disables its CharterScript. The first such hit also allows
 * enemyDetector punching and idles the enemy. A hit on any other tag sets bar2.playerHealth to
 * false.
 */
using UnityEngine;

public class DetectEnemyNum : MonoBehaviour 
{
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private RaycastHit backhit;
    private Ray ray;
   	
	
    public Vector3 frontoffSets;
    public Vector3 leftoffSets;
    public Vector3 riteoffSets;
    public Vector3 backoffSets;
    public static int enemyTag;
    public static int enemyTag2;
    public static bool enemyDetected;
    /// <summary>
    /// A one-shot latch shared by all instances: the first qualifying hit clears it, and Start sets
    /// it back to true.
    /// </summary>
    public static bool anicontroller= true;

	// Use this for initialization
	void Start () 
    {
		
		enemyTag=1;
		enemyTag2=1;
        anicontroller= true;
	}

	// Update is called once per frame
    void Update()
    {

        //Ray Forward
        Vector3 forwardDir = transform.TransformDirection(Vector3.forward * 1f);
        Vector3 forwardOrigin = transform.position + frontoffSets;

        // The drawn line matches the one-unit cast distance, because the direction has length 1.
        Debug.DrawRay(forwardOrigin, forwardDir, Color.red);
      
        if (Physics.Raycast(forwardOrigin, forwardDir, out hit, 1f))
        {
           
            if (hit.collider.tag == "Enemy")
            {
                if (Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13)
                {

                    enemyTag = hit.collider.gameObject.GetComponent<PlayerDetector>().tag;  
                    hit.collider.gameObject.GetComponent<CharterScript>().enabled = false;
                    if (anicontroller)
                    {
                        enemyDetector.canPunch = true;
                        hit.collider.gameObject.GetComponent<Animation>().CrossFade("idle2");
                        anicontroller = false;
                    }
                   
                
                
                }
            }
			else 
			{
				bar2.playerHealth=false;
			}
        }
    }

}
