/*
 * Switches the player from on foot to the helicopter when heliEnter is called, typically from a UI
 * button. It hides the player and attaches it to the helicopter, and turns off the on-foot camera,
 * controls and joystick. It then turns on the helicopter camera, both helicopter joysticks, the
 * two rotor spin scripts and the destination object.
 */
using UnityEngine;
using DG.Tweening;

public class Eheli : MonoBehaviour {
	public GameObject heli;
	public GameObject Player;
	public GameObject PlayerBackup;
	public GameObject Pcam1;
	public GameObject helicam2;
	public GameObject Pcontrol;
	public GameObject joy;
	public GameObject helijoy;
	public GameObject helijoy2;
	public GameObject fan1;
	public GameObject fan2;
	public GameObject desti;
    bool inVehicle = false;
    public GameObject EnterB;
    public GameObject ExitB;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Only the enter step lives here; inVehicle is set but not read anywhere in this class.
    /// </summary>
    public void heliEnter()
    {
        TimeController.vehicletaken = 3;
        heli.GetComponent<AudioSource>().Play();
        transform.GetComponent<MapMarker>().isActive = false;
        EnterB.SetActive(false);
        PlayerBackup.SetActive(true);
        // Parenting happens before the player is deactivated, so the hidden player moves with the
        // helicopter and stays in place for later use.
        Player.transform.parent = heli.transform;
        Player.SetActive(false);
        inVehicle = true;
        Pcam1.SetActive(false);
        helicam2.SetActive(true);
        Pcontrol.SetActive(false);
        fan1.GetComponent<fanrotate>().enabled = true;
        fan2.GetComponent<fanrotate1>().enabled = true;
        helijoy.SetActive(true);
        helijoy2.SetActive(true);
        joy.SetActive(false);
        desti.SetActive(true);

    }
}
