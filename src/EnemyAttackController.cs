/*
 * Each frame casts a ray from raycube, offset by frontoffSets, along raycube's forward, up to 1.5
 * units, and draws it in red for the Scene view. Any hit is stored in hit.
 */
using UnityEngine;

public class EnemyAttackController : MonoBehaviour
{
    private RaycastHit hit;
    public GameObject raycube;
    private Vector3 frontoffSets;
    private Ray ray;
    static float distanceplayer = 0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The 1.5 scale only sets the drawn ray's length; the cast length comes from Raycast's
        // maxDistance.
        Vector3 forward = raycube.transform.TransformDirection(Vector3.forward * 1.5f);
        Debug.DrawRay(raycube.transform.position + frontoffSets, forward, Color.red);
        if (Physics.Raycast(raycube.transform.position + frontoffSets, forward, out hit, 1.5f))
        {
        }
    }
}
