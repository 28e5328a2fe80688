/*
 * Draws immediate-mode GUI laid out for 1024x768 and scaled to the real screen: a header bar, a
 * label and a button that loads StartMenu.
 */
using UnityEngine;

public class GuiLayer : MonoBehaviour
{
    void OnGUI()
    {
        // On a 2048x1536 screen, the scale is 2 on both axes, so the button at 412,700 is drawn at
        // 824,1400.
        GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 1024f, Screen.height / 768f, 1f));

        GUI.Box(new Rect(0, -4, 1024, 30), string.Empty);
        GUILayout.Label("Multi layers/camera example and reserved area");

        if (GUI.Button(new Rect(412, 700, 200, 50), "Main menu"))
        {
            Application.LoadLevel("StartMenu");
        }
    }
}
