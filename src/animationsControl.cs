/*
 * Handles the player's climbing, alarm, water and fatal-fall reactions from physics contacts.
 * Triggers are matched by collider name ("Wall1", "Wall2", "climbup1", "alarm"), and each one
 * swaps joystick and button objects and sets the static flags. Timed steps run as coroutines
 * started by string name. Start resets the flags because static fields survive a scene reload. A
 * fall kills only when roof is set and the controller touches a "floor"-tagged collider, and
 * B_death makes that happen once per load.
 */
using UnityEngine;
using System.Collections;

public class animationsControl : MonoBehaviour {

	public GameObject joystickup;
	public GameObject joystickfake;
	public GameObject joystickorg;
	public GameObject  climb1Position;
	/// <summary>
	/// True from reaching "climbup1" until "Wall1" or "Wall2" is touched; while true, ground
	/// contact does not bring the buttons back.
	/// </summary>
	public static bool climb;
	/// <summary>
	/// When true, the next "floor" hit starts death. It is set on level 15 at start and by "Wall1",
	/// and cleared by "Wall2" and by "climbup1" on level 15.
	/// </summary>
	static bool roof;
	public static bool animwater=false;
	/// <summary>
	/// Latched by the first fatal floor hit, so the fall sound and death coroutine start only once.
	/// </summary>
	static bool B_death;

	public AudioClip fall;
	public AudioClip deathsound;
	public GameObject MainCamera;
	public GameObject buttons;

	public GameObject alarm;
	public GameObject Enemy1;

	public static bool alarmOn;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	
	public GameObject Enemy1fake;
	public GameObject Enemy2fake;
	public GameObject Enemy3fake;
	public GameObject Enemy4fake;
	
	public GameObject warning,warningsound;
	
	void Start ()
	{
		alarmOn = false;
		animwater = false;
		B_death = false;
		climb = false;
		// Level index 15 starts with the player already counted as on the roof, so touching the
		// floor there is fatal from the outset.
		if (Application.loadedLevel == 15)
		{
			roof = true;
		}
		else
		{
			roof = false;
		}
	}

	void Update ()
	{

	}

	void OnCollisionEnter(Collision col) 
	{
		print (col.collider.name);
	}

	void OnTriggerEnter(Collider col)
	{
		print(col.name);

		// The trigger deactivates itself so it fires once; it ends climbing and marks the player
		// as on the roof.
		if(col.name=="Wall1")
		{
			col.gameObject.SetActive(false);
			joystickup.SetActive(false);
			climb =false;
			StartCoroutine("co_Climb");
			roof = true;
			buttons.SetActive(true);
		}
		if(col.name=="alarm")
		{
			// The trigger is disabled below, so the blinking and enemy swap happen once per load.
			StartCoroutine("alaramOn");
			warningsound.SetActive(true);
			col.gameObject.SetActive(false);
			alarmOn = true;
			// Each listed level index turns on its own set of real enemies and hides the three
			// fake ones; any other level gets only the warning and the alarmOn flag.
			if(Application.loadedLevel==4)
			{
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel==5)
			{
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				Enemy5.SetActive(true);
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel==9 || Application.loadedLevel==10 )
			{
				Enemy5.SetActive(true);
				Enemy6.SetActive(true);
				Enemy7.SetActive(true);
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel==15 )
			{
				alarm.SetActive(false);
				Enemy1.SetActive(true);
				Enemy4.SetActive(true);
				Enemy5.SetActive(true);
				Enemy8.SetActive(true);
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}


		}


		// Same exit as "Wall1", but roof is cleared, so later floor contact is not fatal.
		if(col.name=="Wall2")
		{
			col.gameObject.SetActive(false);
			joystickup.SetActive(false);
			climb =false;
			StartCoroutine("co_Climb2");
			roof = false;
			buttons.SetActive(true);
		}
		
		if(col.name=="climbup1")
		{
			joystickorg.SetActive(false);
			// The position and rotation are snapped to climb1Position, and run/walk are stopped so
			// the climb pose does not blend with movement.
			transform.position = climb1Position.transform.position;
			
			transform.rotation = climb1Position.transform.rotation;
			
			transform.GetComponent<Animation>().Stop("run");
			transform.GetComponent<Animation>().Stop("walk");
			if(Application.loadedLevel==15)
			{
				transform.GetComponent<Animation>().CrossFade("climbstop");
				roof = false;
			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("idle");
			}
			// The climb joystick replaces the normal one, and the buttons stay hidden until a wall
			// trigger restores them.
			joystickup.SetActive(true);
			climb= true;
			col.gameObject.SetActive(false);

			buttons.SetActive(false);
		}

	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// This is called for each collider the controller touches while moving, so the buttons are
		// re-evaluated on every contact: water hides them, and other surfaces show them unless the
		// player is dead or climbing.
		if(hit.collider.tag=="Water")
		{
			print ("water");
			animwater=true;
			buttons.SetActive(false);
		}
		else
		{
			animwater=false;
			if(!B_death && !climb)
			{
				buttons.SetActive(true);
			}
		}
		

		// For example, after "Wall1" sets roof, the first floor contact hides the buttons, latches
		// B_death and plays the fall sound; later contacts skip this block.
		if(hit.collider.tag =="floor" && roof == true && !B_death)
		{

			buttons.SetActive(false);
			B_death = true;
			GetComponent<AudioSource>().clip = fall;
			GetComponent<AudioSource>().PlayOneShot(fall);
			StartCoroutine("death");
		}
	}

	IEnumerator co_Climb()
	{
		joystickfake.SetActive(true);
		transform.GetComponent<Animation>().CrossFade("jumpStand");

		// This lifts the player by 1.5 on x and y, e.g. (10, 2, 0) becomes (11.5, 3.5, 0).
		transform.position = new Vector3(transform.position.x+1.5f,transform.position.y+1.5f,transform.position.z);

		// The placeholder joystick is shown for 0.5 s before the real one returns.
		yield return new WaitForSeconds (0.5f);
		joystickfake.SetActive(false);
		joystickorg.SetActive(true);
		
	}

	IEnumerator co_Climb2()
	{
		joystickfake.SetActive(true);
		transform.GetComponent<Animation>().CrossFade("idle");

		yield return new WaitForSeconds (0.5f);
		joystickfake.SetActive(false);
		joystickorg.SetActive(true);
		
	}
	IEnumerator death()
	{
		joystickorg.SetActive(false);
		// Disabling JoystickEvent on the camera cuts off player input during death.
		MainCamera.GetComponent<JoystickEvent>().enabled =false;
		transform.GetComponent<Animation>().Stop("run");
		transform.GetComponent<Animation>().Stop("walk");
		transform.GetComponent<Animation>().CrossFade("dieforward");
		GetComponent<AudioSource>().clip = fall;
		GetComponent<AudioSource>().PlayOneShot(fall);
		
		
		// The death sound follows the fall sound after 0.2 s, and the failed dialog opens 5 s
		// after that.
		yield return new WaitForSeconds(0.2f);
		GetComponent<AudioSource>().clip = deathsound;
		GetComponent<AudioSource>().PlayOneShot(deathsound);
		yield return new WaitForSeconds (5);
		MainCamera.GetComponent<GameDialogs>().Dia_Failed();
	}
	IEnumerator alaramOn()
	{
		// The loop runs 100001 times at 0.7 s each (0.2 s on, 0.5 s off), about 70,000 s, so it
		// blinks for the rest of any normal session.
		for(var i =0; i <=100000;i++)
		{
			warning.SetActive(true);
			yield return new WaitForSeconds (0.2f);
			warning.SetActive(false);
			yield return new WaitForSeconds (0.5f);
			
		}
		
	}
}
