/*
 * Pays the player for bumping into traffic: a controller hit on a collider named Yellow, Hummer,
 * Red, Bus or Racer adds 10 to the saved myCash value, shows the cash text and starts a coroutine
 * that hides it one second later. The walker coroutines wait five seconds, then re-enable a
 * pedestrian's CharterScript and cross-fade it to walk.
 */
using UnityEngine;
using System.Collections;


public class stopthings : MonoBehaviour
{

	public GameObject girl,woman,boy,man;
	public GameObject caryellow,hummer,redcar,bus,racercar;
    public TextMesh cashincrement;



    void Start()
	{

	}


	void Update()
	{

	}



	/// <summary>
	/// Called on each Move that touches a collider, so pushing into the same car over several
	/// frames pays 10 each time and starts overlapping hide coroutines.
	/// </summary>
	void OnControllerColliderHit (ControllerColliderHit hit)
	{

        if (hit.collider.name == "Yellow")
		{

			cashincrement.gameObject.SetActive(true);

			// GetInt returns 0 when myCash was never saved, so the first payout stores 10.
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash") + 10);
			// Started by name, so the string must match the coroutine's method name exactly.
			StartCoroutine("YellowAgain");
        }


		if(hit.collider.name == "Hummer")
		{


			cashincrement.gameObject.SetActive(true);
			
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine("HummerAgain");

        }



		if(hit.collider.name == "Red")
		{


			cashincrement.gameObject.SetActive(true);
			
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine("RedCarAgain");
		

        }




		if(hit.collider.name == "Bus")
		{

			
			
			cashincrement.gameObject.SetActive(true);
			
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine("BusAgain");
			

        }


		if(hit.collider.name == "Racer")
		{

			
			
			cashincrement.gameObject.SetActive(true);
			
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash") + 10);
			StartCoroutine("RacerCar");
			
        }

    }




	/// <summary>
	/// The walker's Animation component must hold a clip named walk for the cross-fade to play.
	/// </summary>
	IEnumerator GirlAgain()
	{
		yield return new WaitForSeconds(5);

		girl.gameObject.GetComponent<CharterScript>().enabled = true;
		girl.gameObject.GetComponent<Animation>().CrossFade ("walk");
	}



	IEnumerator WomanAgain()
	{
		
		
		yield return new WaitForSeconds(5);

		woman.gameObject.GetComponent<CharterScript>().enabled = true;
		woman.gameObject.GetComponent<Animation>().CrossFade ("walk");
        
    }
	
	
	IEnumerator BoyAgain()
	{
       
		
		yield return new WaitForSeconds(5);

		boy.gameObject.GetComponent<CharterScript>().enabled = true;
		boy.gameObject.GetComponent<Animation>().CrossFade ("walk");
        
    }
	

	IEnumerator ManAgain()
	{
		
		
		yield return new WaitForSeconds(5);

		man.gameObject.GetComponent<CharterScript>().enabled = true;
		man.gameObject.GetComponent<Animation>().CrossFade ("walk");
        
    }



	IEnumerator YellowAgain()
	{
		
		
		// Whichever of these coroutines finishes first hides the text, even if a later hit had
		// just shown it again.
		yield return new WaitForSeconds (1);
		cashincrement.gameObject.SetActive(false);


    
        }
	

	IEnumerator RedCarAgain()
	{
		
		
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
		



    }
	

	IEnumerator BusAgain()
	{
		
		
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
        
	
    }

	IEnumerator HummerAgain()
	{
		
		
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);
        
    }


	IEnumerator RacerCar()
	{
		
		
		yield return new WaitForSeconds(1);
		cashincrement.gameObject.SetActive(false);


		
    }
}
