/*
 * Drives a melee character. Each frame it casts three one-unit rays from raycube, forward, left
 * and right, and records in three slots any object tagged "Enemy" that each ray hits. Punch and
 * kick presses hide both buttons, play an animation and a sound, and start a coroutine that shows
 * the buttons again. Only a punch that lands on Enemy1 while it sits in a ray slot increments the
 * static EnemyCounter1. Update reads that counter to recolour Enemy1's children and, on the third
 * hit, kill it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class HeroAttackController : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; Start resets it to zero. Punching raises it and Update
    /// reads it, and the value 5 marks Enemy1 as already killed.
    /// </summary>
    static public int EnemyCounter1 = 0;
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private Vector3 frontoffSets;
    private Vector3 leftoffSets;
    private Vector3 riteoffSets;
    private Ray ray;
    public GameObject raycube;
    public GameObject Enemy_1;
    public GameObject Enemy_2;
    public GameObject Enemy_3;
    public GameObject PunchBtn;
    public GameObject KickBtn;
    public int PunchCounter;
    public int KickCounter;
    public GameObject Enemy1;
    public AudioClip hitsound;
    public AudioClip hitsound3;
    public Material theNewMaterial;

    void Start()
    {
        PunchCounter = 0;
        KickCounter = 0;
       EnemyCounter1 = 0;
    }

    void Update()
    {
       
        // The first landed hit recolours child 0 and the second recolours child 1. These branches
        // run on every frame while the count holds, assigning the same material again.
        if(EnemyCounter1 == 1)
        {
            Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }

        if (EnemyCounter1 == 2)
        {
            Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if(EnemyCounter1==3)
        {
            // Moving the counter past 3 makes this death branch run only once. The value 5 matches
            // none of the checks, so later frames leave Enemy1 alone until Destroy removes it 4
            // seconds later.
            EnemyCounter1 = 5;
            Enemy1.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;
            Enemy1.GetComponent<BoxCollider>().enabled = false;
            Enemy1.GetComponent<CharacterController>().enabled = false;
            Enemy1.tag = "Killed";
            Enemy1.transform.GetComponent<Animation>().CrossFade("death");
            Destroy(Enemy1, 4.0f);
        }


        // TransformDirection keeps the unit length, so the ray reaches 1 unit along raycube's
        // local forward. A miss, or a hit on anything not tagged "Enemy", clears Enemy_1, so no
        // stale target survives a frame.
        Vector3 frontforward = raycube.transform.TransformDirection(Vector3.forward) * 1;
        Debug.DrawRay(raycube.transform.position + frontoffSets, frontforward, Color.red);
        if (Physics.Raycast(raycube.transform.position + frontoffSets, frontforward, out hit, 1f))
        {
            if (hit.collider.tag == "Enemy")
            {
                Enemy_1 = hit.collider.gameObject;
            }

            else
            {
                Enemy_1 = null;
            }
        }
        else
        {
            Enemy_1 = null;
        }


        // This is the same test along raycube's local left, filling Enemy_2.
        Vector3 leftforward = raycube.transform.TransformDirection(Vector3.left) * 1;
        Debug.DrawRay(raycube.transform.position + leftoffSets, leftforward, Color.red);
        if (Physics.Raycast(raycube.transform.position + leftoffSets, leftforward, out lefthit, 1f))
        {
            if (lefthit.collider.tag == "Enemy")
            {
                Enemy_2 = lefthit.collider.gameObject;
            }

            else
            {
                Enemy_2 = null;
            }
        }

        else
        {
            Enemy_2 = null;
        }



        // This is the same test along raycube's local right, filling Enemy_3.
        Vector3 riteforward = raycube.transform.TransformDirection(Vector3.right) * 1;
        Debug.DrawRay(raycube.transform.position + riteoffSets, riteforward, Color.red);
        if (Physics.Raycast(raycube.transform.position + riteoffSets, riteforward, out ritehit, 1f))

        {
            if (ritehit.collider.tag == "Enemy")
            {
                Enemy_3 = ritehit.collider.gameObject;
            }

            else
            {
                Enemy_3 = null;
            }
        }

        else
        {
            Enemy_3 = null;
        }



    }

    void PunchBtnPress()
    {
        // All four counter values hide both buttons, so every press hides them until Punching
        // shows them again.
        if (PunchCounter == 0)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }
        if (PunchCounter == 1)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }
        if (PunchCounter == 2)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }
        if (PunchCounter == 3)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }

        // The counter cycles through 0, 1, 2 and 3. For example, at 3 it becomes 4 and wraps to 0.
        PunchCounter = PunchCounter + 1;


        if (PunchCounter >= 4)
        {

            PunchCounter = 0;
        }

        transform.GetComponent<Animation>().CrossFade("punch");
        GetComponent<AudioSource>().clip = hitsound;
        GetComponent<AudioSource>().PlayOneShot(hitsound);
        // The coroutine is started by name, so this string must match the Punching method.
        StartCoroutine("Punching");
    }

    void KickBtnPress()
    {
        // KickCounter alternates between 0 and 1, and both values hide the buttons.
        if (KickCounter == 0)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }
        if (KickCounter == 1)
        {
            PunchBtn.SetActive(false);
            KickBtn.SetActive(false);
        }

        KickCounter = KickCounter + 1;

        if (KickCounter >= 2)
        {
            KickCounter = 0;
        }

        transform.GetComponent<Animation>().CrossFade("kick");
        GetComponent<AudioSource>().clip = hitsound;
        GetComponent<AudioSource>().PlayOneShot(hitsound);
        StartCoroutine("Kicking");
    }

    /// <summary>
    /// Destroyed objects test false, so a dead Enemy1 is skipped. A missed punch shows the buttons
    /// again after about 0.01 s, and a landed one after about 2.71 s.
    /// </summary>
    IEnumerator Punching()
    {
        yield return new WaitForSeconds(0.01f);




        if (Enemy1)
        {
            if (Enemy_1 == Enemy1 || Enemy_2 == Enemy1 || Enemy_3 == Enemy1)
            {
                yield return new WaitForSeconds(1.5f);
                // SendMessageUpwards calls SetTar on the object tagged maincamera2 and on its
                // parents.
                GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar");
        
                  transform.LookAt(Enemy1.transform.position);
                

                    Enemy1.GetComponent<Animation>().CrossFade("hit");
                
                    yield return new WaitForSeconds(1.2f);
                    Enemy1.GetComponent<Animation>().CrossFade("idle");
                    GetComponent<AudioSource>().clip = hitsound3;
                    GetComponent<AudioSource>().PlayOneShot(hitsound3);
                    GameObject.FindWithTag("maincamera2").SendMessageUpwards("SetTar2");

                    // Update consumes this count, and the third landed punch triggers Enemy1's
                    // death.
                    EnemyCounter1++;

            }

        }
        PunchBtn.SetActive(true);
        KickBtn.SetActive(true);
    }

    /// <summary>
    /// Kicking deals no damage and only shows both buttons again after 1 second.
    /// </summary>
    IEnumerator Kicking()
    {
      

        yield return new WaitForSeconds(1.0f);
        PunchBtn.SetActive(true);
        KickBtn.SetActive(true);


    }

}
