// Stand-in for the Easy Touch asset's on-screen button: no drawing and no touch tracking. The host
// calls Release() to let go of the button, which raises the static On_ButtonUp with its object's name.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
    public delegate void ButtonUpHandler(string buttonName);

    public static event ButtonUpHandler On_ButtonUp;

    /// <summary>Releases the button: raises On_ButtonUp(name). A disabled button takes no input.</summary>
    public void Release()
    {
        if (!enabled)
        {
            return;
        }
        On_ButtonUp?.Invoke(name);
    }
}
