/*
 * The camera-cube mover that levlstart switches on through enabled in place of rotationCam at the
 * end of its intro; it has no members of its own.
 */
using UnityEngine;

public class chartercam : MonoBehaviour {
}
