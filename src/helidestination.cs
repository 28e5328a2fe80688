/*
 * When the object carrying this script enters a trigger tagged "finaldesti", the helicopter ride
 * ends and the player is put back on foot. Inside a single trigger callback it hides the
 * destination markers, enables enemy spawning, silences and hides the helicopter, and swaps the
 * helicopter camera and joysticks for the on-foot camera, controls and attack buttons.
 * TimeController.vehicletaken is reset to 0 so other scripts see that no vehicle is in use.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.AI;

public class helidestination : MonoBehaviour
{

    bool inVehicle;
    public GameObject dummyheli, maincam, desti;
    public GameObject heli, Player, PlayerBackup, Pcam1, helicam2, helijoy, helijoy2, Pcontrol, joy, P1btn, P2btn, K1btn, K2btn;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs only for the "finaldesti" tag while inVehicle is false, and applies every change in
    /// this one call.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "finaldesti" && inVehicle == false)
        {
            // desti needs at least five children, or GetChild throws here and none of the later
            // steps run.
            desti.transform.GetChild(0).gameObject.SetActive(false);
            desti.transform.GetChild(1).gameObject.SetActive(false);
            desti.transform.GetChild(2).gameObject.SetActive(false);
            desti.transform.GetChild(3).gameObject.SetActive(false);
            desti.transform.GetChild(4).gameObject.SetActive(false);




            // Child 0 is inactive by now, but its MapMarker component can still be reached and
            // switched off.
            desti.transform.GetChild(0).GetComponent<MapMarker>().isActive = false;
            maincam.GetComponent<EnemySpawner>().enabled = true;
            GetComponent<Eheli>().enabled = false;
            heli.GetComponent<AudioSource>().Stop();
            P1btn.SetActive(true);
            P2btn.SetActive(true);
            K1btn.SetActive(true);
            K2btn.SetActive(true);


            TimeController.vehicletaken = 0;
            transform.GetComponent<MapMarker>().isActive = false;
            dummyheli.SetActive(true);
            Player.SetActive(true);
            // Detaching the player keeps it where it is in the world, so it no longer moves or
            // hides along with its former parent.
            Player.transform.parent = null;
            PlayerBackup.SetActive(false);
            inVehicle = false;
            Pcam1.SetActive(true);
            helicam2.SetActive(false);
            Pcontrol.SetActive(true);
            heli.SetActive(false);
            helijoy.SetActive(false);
            helijoy2.SetActive(false);
            joy.SetActive(true);

        }
    }
}
