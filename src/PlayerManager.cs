/*
 * Marks the player's plane: Plane_Player requires it, and EnemyDead adds score only when the
 * killer carries one.
 */
using UnityEngine;using System.Collections;
public class PlayerManager:MonoBehaviour{}
