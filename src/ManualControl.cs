/*
 * On a Windows standalone player only, hides the assigned EasyJoystick and each frame feeds it the
 * keyboard's Horizontal and Vertical axes as a manual input vector.
 */
using UnityEngine;

public class ManualControl : MonoBehaviour {

    public EasyJoystick Joystick;
	
	// Update is called once per frame
	void Update () 
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (this.Joystick != null)
            {
                this.Joystick.visible = false;
                this.Joystick.On_Manual(new Vector2(Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical")));
            }
        }
    }
}
