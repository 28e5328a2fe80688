/*
 * Reacts to vehicle collisions. Running over a walker plays its death, sends SetTar3 upward from
 * mainCamera2, turns off all of Ccontrol and the Exit button, and freezes the car. Three seconds
 * later it shows the failure dialog without stopping time. Hitting traffic stops that car's
 * CharterScript and re-enables c1 and c2 ten seconds later. The Enter prompt follows the player
 * into and out of the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class carenter5 : MonoBehaviour
{
    public GameObject vehicle;
    public GameObject Player;
    bool inVehicle;
    public GameObject Enter;
    public GameObject Exit;
	public GameObject c1;
    public GameObject c2;
    public GameObject mainCamera2;
    public GameObject Ccontrol;

    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "walkers")
        {
            mainCamera2.SendMessageUpwards("SetTar3");
            other.gameObject.GetComponent<Animation>().Play("death");
            Ccontrol.SetActive(false);
            Exit.SetActive(false);
            transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            other.gameObject.GetComponent<CharterScript>().enabled = false;
            StartCoroutine("lvlfail");
        }

        if (other.gameObject.tag == "traffic")
        {

            other.gameObject.GetComponent<CharterScript>().enabled = false;
            // The timer re-enables c1 and c2, not necessarily the car that was hit, and every
            // traffic hit starts its own ten-second timer.
            StartCoroutine("start");
        }

    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Player" && !inVehicle)
        {




            Enter.SetActive(true);

        }
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            Enter.SetActive(false);

        }
    }



    IEnumerator lvlfail()
    {
        yield return new WaitForSeconds(3);

        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
    }

    IEnumerator start()
    {
        yield return new WaitForSeconds(10);
        c1.gameObject.GetComponent<CharterScript>().enabled = true;
        c2.gameObject.GetComponent<CharterScript>().enabled = true;
    }
}
