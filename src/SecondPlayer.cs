/*
 * Drives a companion that follows the player on the navmesh, turns on the nearest enemy within 15
 * units, and punches it while inside that enemy's stopping distance, losing life as it does. Each
 * Update shows damage with material swaps, refreshes the target through CalculateDistance, then
 * sets animator bools and the agent destination. Collisions deal damage only during an
 * Action-tagged animation.
 */
using UnityEngine;
using UnityEngine.AI;

public class SecondPlayer : MonoBehaviour {

	public GameObject targetenemy;
	private float nearestdistance;
	public Transform player;
	public GameObject hitpart;
	public float edistance;
	public float companiondistance;
	public GameObject[] enemies;
	public bool reactioncheck;
	public bool deathcheck;
	public AudioClip reactsound;
	public AudioClip hitsound;
	public GameObject deadcharacter;
	NavMeshAgent newagent;
	Animator eanimator;
	public Material newmaterial;
	public GameObject bloodparticles;
	public bool attackbool;
	public bool runcheck;


	public float secondplayerlife ;

	void Start () 
	{
		// Start overrides any Inspector value, so every companion begins at 20.
		secondplayerlife=20;

		nearestdistance= Mathf.Infinity;
		companiondistance=0;
		edistance=0;
		attackbool=false;
		runcheck=false;
		reactioncheck=false;
		deathcheck=false;

		newagent = GetComponent<NavMeshAgent>();
		eanimator=GetComponent<Animator>();
	}
	
	void Update () 
	{
		//attachement Destroy
		if (secondplayerlife <= 16) {
			// Every 4 points lost repaints one more child of the first child. At 16 the first
			// piece changes, and at 0 the fifth does.
			transform.GetChild (0).GetChild (0).gameObject.GetComponent<Renderer> ().material = newmaterial;
		}
		if (secondplayerlife <= 12) {
			transform.GetChild (0).GetChild (1).gameObject.GetComponent<Renderer> ().material = newmaterial;
		}
		if (secondplayerlife <= 8) {
			transform.GetChild (0).GetChild (2).gameObject.GetComponent<Renderer> ().material = newmaterial;
		}
		if (secondplayerlife <= 4) {
			transform.GetChild (0).GetChild (3).gameObject.GetComponent<Renderer> ().material = newmaterial;
		}
		if (secondplayerlife <= 0) 
		{
			transform.GetChild (0).GetChild (4).gameObject.GetComponent<Renderer> ().material = newmaterial;

			Instantiate(deadcharacter,transform.position,transform.rotation );
			// Destroy takes effect after this frame, so the rest of this Update still runs.
			Destroy(this.gameObject);
			deathcheck=true;


		}

		companiondistance= Vector3.Distance (transform.position, player.transform.position);

		CalculateDistance ();

		// Enemies farther than 15 units are ignored, and the companion falls back to following the
		// player.
		if (targetenemy != null && Vector3.Distance (transform.position, targetenemy.transform.position) <= 15) 
		{
			// The range check uses the enemy's own NavMeshAgent stopping distance, so the enemy
			// needs an agent.
			if (Vector3.Distance (transform.position, targetenemy.transform.position) <= targetenemy.GetComponent<NavMeshAgent> ().stoppingDistance) 
			{
				//Hold position and attack enemy
				transform.GetComponent<Animator> ().SetBool ("isidle", false);
				transform.GetComponent<Animator> ().SetBool ("isRuning", false);
				transform.LookAt (targetenemy.transform.position);

				transform.GetComponent<Animator>().SetBool("isReact",false);
				transform.GetComponent<Animator>().SetBool("isPunch",true);

				// The loss is scaled by frame time, so life drops by 1 per second of punching. For
				// example, 4 seconds takes it from 20 to 16.
				secondplayerlife-=(1*Time.deltaTime);
			}
			else {
				//Move Towards Enemy
				newagent.SetDestination(targetenemy.transform.position);
				transform.GetComponent<Animator> ().SetBool ("isidle", false);
				transform.GetComponent<Animator> ().SetBool ("isRuning", true);

				transform.GetComponent<Animator>().SetBool("isPunch",false);
				transform.GetComponent<AudioSource> ().enabled = true;
			}
		} else 
		{
			// Within its own stopping distance of the player, the companion idles.
			if (companiondistance <= newagent.stoppingDistance) 
			{
				print ("something");
				transform.GetComponent<Animator> ().SetBool ("isidle", true);
				transform.GetComponent<Animator> ().SetBool ("isRuning", false);
				transform.GetComponent<Animator> ().SetBool ("isPunch", false);
				transform.GetComponent<Animator>().SetBool("isReact",false);
			}
			else 
			{
				//Follow Player
				newagent.SetDestination(player.transform.position);
				eanimator.SetBool ("isRuning", true);
				eanimator.SetBool("isidle",false);
				eanimator.SetBool("isPunch",false);
				eanimator.SetBool("isReact",false);
			}
		}
	}

	void OnCollisionEnter(Collision hit)
	{
		if (hit.collider.tag == "Enemy") 
		{
			// Contact counts only while the animator above hitpart is in a layer-0 state tagged
			// Action.
			if (hitpart.GetComponentInParent<Animator> ().GetCurrentAnimatorStateInfo (0).IsTag ("Action")) 
			{
				print ("Hit with " + hit.collider.name);
				hit.collider.gameObject.GetComponent<Animator> ().Play ("hit");
				hit.gameObject.GetComponent<AudioSource> ().PlayOneShot(hitsound);
				hit.gameObject.GetComponent<EnemyController> ().enemylifecount--;


				//Play Particle Effect
				GameObject blood = Instantiate (hit.gameObject.GetComponent<EnemyController> ().bloodparticles, 
					new Vector3 (hit.transform.position.x, hit.transform.position.y + 1, hit.transform.position.z), hit.transform.rotation);
				// The blood effect spawns one unit above the enemy and is removed after one
				// second.
				Destroy (blood, 1f);
			}
		}
	}

	void CalculateDistance()
	{
		// All Enemy-tagged objects are rescanned every frame. If none are found, the current
		// target is kept.
		enemies= GameObject.FindGameObjectsWithTag("Enemy");
		nearestdistance= Mathf.Infinity;

		foreach (GameObject enemy in enemies) 
		{
			edistance= Vector3.Distance(transform.position,enemy.transform.position);
			// Each search starts afresh, so the nearest enemy of this frame becomes the target.
			if (targetenemy==null ||edistance < nearestdistance) 
			{
				nearestdistance=edistance;

				targetenemy=enemy;
			}
		}
	}
}
