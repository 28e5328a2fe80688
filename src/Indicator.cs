/*
 * Base of the cockpit HUD (ModernIndicator). Holds the settings it draws with: Show and Mode, the
 * crosshair texture and its offset from screen centre, and flight, the object whose rigidbody
 * speed is shown. DrawNavEnemy marks every Enemy-tagged object in front of the main camera by
 * drawing the crosshair texture centred on its screen position.
 */
using UnityEngine;using System.Collections;
public class Indicator:MonoBehaviour{public bool Show;public NavMode Mode;public Texture2D Crosshair_in;public Vector2 CrosshairOffset;public GameObject flight;
/// <summary>
/// Called from OnGUI. WorldToScreenPoint counts y up from the bottom and GUI counts it down from
/// the top, hence Screen.height-p.y; objects behind the camera (z not above 0) are skipped.
/// </summary>
public void DrawNavEnemy(){if(!Crosshair_in)return;GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");for(int i=0;i<enemies.Length;i++){Vector3 p=Camera.main.WorldToScreenPoint(enemies[i].transform.position);if(p.z>0)GUI.DrawTexture(new Rect(p.x-Crosshair_in.width/2,Screen.height-p.y-Crosshair_in.height/2,Crosshair_in.width,Crosshair_in.height),Crosshair_in);}}}
