/*
 * The target finder in nc's children that goes with nc's LineRenderer. EnemyFireController21
 * switches it on through enabled (in againidle, after the Player enters its trigger); it has no
 * members of its own.
 */
using UnityEngine;

public class TargetDefiner1 : MonoBehaviour {
}
