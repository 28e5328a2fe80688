/*
 * The MainCamera's joystick handler. animationsControl switches it off through enabled when the
 * hero dies; it has no members of its own.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour {
}
