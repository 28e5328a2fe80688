/*
 * Draws a green cockpit HUD with IMGUI, only while Show is set and Mode is Cockpit; the other
 * modes draw nothing. It draws a crosshair offset from screen centre, then enemy markers. It draws
 * a horizon line rotated by the object's roll and a pitch ladder that scrolls with height. Last,
 * it shows the flight's rigidbody speed as a text label.
 */
using System;using UnityEngine;using System.Collections;
public class ModernIndicator : Indicator{public Texture2D HlineTexture;public Texture2D HlineStepTexture;
/// <summary>
/// GUI.matrix is saved before RotateAroundPivot and put back after, so only the horizon and ladder
/// rotate. The ladder's texture offset is y*0.01, so climbing 100 units scrolls it by one full
/// texture height.
/// </summary>
public ModernIndicator(){}void OnGUI(){if(Show){GUI.color=Color.green;switch(Mode)
{case NavMode.Third:break;case NavMode.Cockpit:if(Crosshair_in)GUI.DrawTexture(new Rect(Screen.width/2-Crosshair_in.width/2+CrosshairOffset.x,Screen.height/2-Crosshair_in.height/2+CrosshairOffset.y,Crosshair_in.width,Crosshair_in.height),Crosshair_in);DrawNavEnemy();Matrix4x4 savedMatrix=GUI.matrix;GUIUtility.RotateAroundPivot(gameObject.transform.rotation.eulerAngles.z,new Vector2(Screen.width/2,Screen.height/2));if (HlineTexture)GUI.DrawTexture(new Rect(Screen.width/2-HlineTexture.width/2,Screen.height/2-HlineTexture.height/2,HlineTexture.width,HlineTexture.height),HlineTexture);if(HlineStepTexture)GUI.DrawTextureWithTexCoords(new Rect(Screen.width/2-HlineStepTexture.width/2,Screen.height/2-200,HlineStepTexture.width,400),HlineStepTexture,new Rect(1,gameObject.transform.position.y*0.01f,1,5));GUI.matrix=savedMatrix;GUI.skin.label.alignment=TextAnchor.UpperLeft;GUI.Label(new Rect(Screen.width/2-170,Screen.height/2-150,400,30),flight.gameObject.GetComponent<Rigidbody>().velocity.magnitude.ToString());break;case NavMode.None:break;}}}}
