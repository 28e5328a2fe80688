/*
 * Loads the StartMenu scene when any EasyButton is released; the button name is never checked.
 * Registration follows the component's enable and disable.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

	void OnEnable()
    {
        EasyButton.On_ButtonUp += new EasyButton.ButtonUpHandler(On_ButtonUp);
    }

    void OnDisable()
    {
        EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
    }

    void OnDestroy()
    {
        EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
    }


    void On_ButtonUp(string buttonName)
    {
        Application.LoadLevel("StartMenu");
    }

}
