/*
 * The patrol walk of the gunmen. EnemyAttack4..19 switch it off while they stand and shoot and
 * back on when the hero leaves range, and fireController1 switches it off on a kill; it has no
 * members of its own.
 */
using UnityEngine;

public class charterscript3 : MonoBehaviour {
}
