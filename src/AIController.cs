/*
 * The enemy plane's AI, which Plane_AI requires on the same object.
 */
using UnityEngine;using System.Collections;
public class AIController:MonoBehaviour{}
