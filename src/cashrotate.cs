/*
 * Turns the object 2 degrees about Y each frame, so 60 fps gives 120° per second.
 */
using UnityEngine;

public class cashrotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 2, 0);
    }
}
