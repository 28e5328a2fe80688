/*
 * Empty marker whose attribute makes Unity add an AIController to the same object.
 */
using UnityEngine;using System.Collections;
[RequireComponent(typeof(AIController))]public class Plane_AI:MonoBehaviour{public Plane_AI(){}void Start(){}}
