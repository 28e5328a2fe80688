/*
 * The waypoint walker/driver behaviour on citizens, traffic cars and enemies. Other scripts only
 * switch it on and off through enabled (for example a car that is hit, or an enemy that is engaged);
 * it has no members of its own.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
}
