/*
 * Empty marker whose attribute makes Unity add a PlayerManager to the same object.
 */
using UnityEngine;using System.Collections;
[RequireComponent(typeof(PlayerManager))]public class Plane_Player:MonoBehaviour{public Plane_Player(){}void Start(){}void Update(){}}
