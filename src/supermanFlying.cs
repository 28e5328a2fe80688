/*
 * Switches the hero between ground and flight modes by height. At y 715 or above it sends
 * f_herofly up the camera hierarchy and sets the static fly flag. Below that it shows the fly
 * button, hides the flight joystick and sends f_herostart once per descent. Touching person1 swaps
 * it for person2 and reveals the destination. Entering the destination trigger shows the success
 * dialog a second later and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class supermanFlying : MonoBehaviour {

	public GameObject joystick1;
	public GameObject joystick2;
	public  GameObject flybtn;
	public GameObject mainCamera1,mainCamera2;
	public GameObject person1,person2;
	public GameObject destination;

	public static bool fly = false;
	static bool landed;
	
	void Start () {
		fly = false;
		landed = false;
	}




	// Update is called once per frame
	void Update () {

		if (transform.position.y >= 715) {

			mainCamera2.SendMessageUpwards("f_herofly");

			print ("up");
			fly = true;

			landed = false;
            }
            else {


			print("down");

			flybtn.SetActive(true);
			joystick2.SetActive(false);


			// landed acts as a latch, so the idle cross-fade and f_herostart run only once per
			// stay below 715; climbing above clears it.
			if(landed == false)
			{
				transform.GetComponent<Animation>().CrossFade("idle");
				mainCamera2.SendMessageUpwards("f_herostart");
				landed = true;
			}

   
			fly = false;
        }
    }

	public void flybtnFun()
	{

		transform.GetComponent<Animation>().CrossFade("flying");

		transform.position = new Vector3(transform.position.x,transform.position.y+10,transform.position.z);

		joystick2.SetActive(true);
		flybtn.SetActive(false);

    }




	void OnControllerColliderHit (ControllerColliderHit hit)
	
	{
		
		if (hit.collider.name == "person1") {
			
			person1.SetActive(false);
			person2.SetActive(true);


            destination.SetActive(true);


			
		}




	}


	void OnTriggerEnter(Collider col)
	{
		if(col.name == "destination")
		{
			StartCoroutine("lvlComlete");
  


        }


	}

	IEnumerator lvlComlete() {

	yield return new WaitForSeconds(1);



		mainCamera1.gameObject.GetComponent<GameDialogs>().Dia_Success();
		
		
		
		
		Time.timeScale = 0;


	}





}
