/*
 * The player plane's weapons. GameUI only looks it up on the PlayerController's object.
 */
using UnityEngine;using System.Collections;
public class WeaponController:MonoBehaviour{}
