/*
 * Each frame, checks every Enemy-tagged object against that enemy's own NavMeshAgent stopping
 * distance. For each one within range, it turns this character to face the enemy, switches its
 * Animator to punching, sets the enemy's react flag and plays the hit sound from the enemy's
 * AudioSource.
 */
using UnityEngine;

public class CompanionController : MonoBehaviour {

	public Transform player;
	/// <summary>
	/// Start sets this to zero, and each Update recomputes it as the distance to player.
	/// </summary>
	public float companiondistance;
	private UnityEngine.AI.NavMeshAgent CompanionAgent;
	private Animator CompanionAnimator;
	private GameObject[] enemies;
	public GameObject bloodparticles;
	public bool isfollow;
	public AudioClip hitsound;
	
	void Start () 
	{
		isfollow=false;
		companiondistance=0.00f;
		CompanionAgent=GetComponent<UnityEngine.AI.NavMeshAgent>();
		CompanionAnimator=GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
		companiondistance=Vector3.Distance(transform.position,player.transform.position);
		// Searching by tag every frame also finds enemies that were created after Start.
		enemies=GameObject.FindGameObjectsWithTag("Enemy");
		foreach(GameObject enemy in enemies)
		{
			if(Vector3.Distance(enemy.transform.position,transform.position)<=enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance && enemy!=null)
           {
				transform.LookAt(enemy.transform.position);
				print("Print Companion Attacking...");
				CompanionAnimator.SetBool("isPunch",true);
				CompanionAnimator.SetBool("isRuning",false);
				CompanionAnimator.SetBool("isidle",false);
				enemy.GetComponent<Animator>().SetBool("isReact",true);
				enemy.GetComponent<AudioSource>().PlayOneShot(hitsound);
           			}
				else 
				{
					
				}
         }

	}
	
}
