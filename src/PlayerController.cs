/*
 * The player plane's controller. GameUI finds it, sets Active while play goes on (Mode 0) and
 * clears it when the game ends (Modes 1 and 2).
 */
using UnityEngine;using System.Collections;
public class PlayerController:MonoBehaviour{public bool Active;}
