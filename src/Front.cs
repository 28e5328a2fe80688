/*
 * Each frame, six rays are cast from offset points around the object along its local axes and
 * drawn in the Scene view, but only the downward ray acts on what it hits. A "fail" collider hides
 * both joystick objects, spawns the blast prefab at the cube, enables the cube's audio and starts
 * fail, which waits three seconds, clears a, opens the failure dialog and freezes time. A
 * "truckdesti" collider hides the joysticks and opens the success dialog on the main camera's
 * GameDialogs. Each outcome clears a at once, so it fires once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
public class Front : MonoBehaviour {
    public GameObject blast;
    public GameObject joy1;
    public GameObject joy2;
    public GameObject cube;

    /// <summary>
    /// All six casts share this; each successful Raycast overwrites it, so after Update it holds
    /// the last hit found that frame.
    /// </summary>
    RaycastHit hit;
    Ray ray;

    /// <summary>
    /// Both outcome branches need this true; each clears it, so an outcome fires once.
    /// </summary>
    public bool a;
	// Use this for initialization

	void Start () {
        a = true;
    }

    /// <summary>
    /// Offsets are added in world space and do not turn with the object, so frontoffSets (0,1,0)
    /// always starts that ray one unit above the pivot whatever the heading.
    /// </summary>
    public Vector3 frontoffSets;
    public Vector3 backoffSets;
    public Vector3  leftoffSets;
    public Vector3 rightoffSets;
    public Vector3 upoffSets;
    public Vector3 downoffSets;
    Vector3 forward;
    Vector3 backwrd;
    Vector3 Left;
    Vector3 Right;
    Vector3 upwrd;
    Vector3 downwrd;



    // Update is called once per frame
    void Update( )
    {

        // TransformDirection maps the local axis into world space, ignoring scale, so each ray
        // follows the object's rotation at unit length.
        forward = transform.TransformDirection(Vector3.forward);
        // DrawRay shows only the unit direction, one unit long, while the cast reaches 50 units.
        Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, forward, out hit, 50f))
        {
            if (hit.collider.tag == "switch")
            {
            }

        }

        backwrd = transform.TransformDirection(Vector3.back);
        Debug.DrawRay(transform.position + backoffSets, backwrd, Color.white);
        if (Physics.Raycast(transform.position + backoffSets, backwrd, out hit, 50f))
        {
            if (hit.collider.tag == "switch")
            {
            }
        }

        Left = transform.TransformDirection(Vector3.left);
        Debug.DrawRay(transform.position + leftoffSets, Left, Color.white);
        if (Physics.Raycast(transform.position + leftoffSets, Left, out hit, 50f))
        {
            if (hit.collider.tag == "switch")
            {
            }

        }

        Right = transform.TransformDirection(Vector3.right);
        Debug.DrawRay(transform.position + rightoffSets, Right, Color.white);
        if (Physics.Raycast(transform.position + rightoffSets, Right, out hit, 50f))
        {
            if (hit.collider.tag == "switch")
            {
            }

        }

        upwrd = transform.TransformDirection(Vector3.up);
        Debug.DrawRay(transform.position + upoffSets, upwrd, Color.white);
        if (Physics.Raycast(transform.position + upoffSets, upwrd, out hit, 50f))
        {
            if (hit.collider.tag == "switch")
            {
            }

        }

        downwrd = transform.TransformDirection(Vector3.down);
        Debug.DrawRay(transform.position + downoffSets, downwrd, Color.white);
        // Limited to 5 units, so the outcome checks only run with a surface close below.
        if (Physics.Raycast(transform.position + downoffSets, downwrd, out hit, 5f))
        {
            if (hit.collider.tag == "switch")
            {
            }
            if (hit.collider.tag == "fail" && a)
            {
                a = false;
                joy1.SetActive(false);
                joy2.SetActive(false);
                Instantiate(blast, cube.transform.position, cube.transform.rotation);
                cube.GetComponent<AudioSource>().enabled = true;
                // The string names the fail coroutine method below.
                StartCoroutine("fail");
            }
            if (hit.collider.tag == "truckdesti" && a)
            {
                a = false;
                joy1.SetActive(false);
                joy2.SetActive(false);
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            }

        }
    }

    IEnumerator fail ()
    {
        yield return new WaitForSeconds(3);
        a = false;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        // With timeScale at zero, physics stops and scaled-time waits no longer advance.
        Time.timeScale = 0;

    }


}
