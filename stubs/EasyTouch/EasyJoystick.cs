// Stand-in for the Easy Touch asset's virtual joystick: no on-screen drawing and no touch
// tracking. The host (or ManualControl) feeds it an axis through On_Manual, and it raises the
// static move events the scripts listen to, naming itself by its object's name.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveEndHandler On_JoystickMoveEnd;

    /// <summary>Whether the joystick would be drawn; this stand-in draws nothing either way.</summary>
    public bool visible = true;

    private bool moving;

    /// <summary>
    /// A non-zero movement raises On_JoystickMove with that axis. The first zero movement after a
    /// non-zero one raises On_JoystickMoveEnd once, with a zero axis. A disabled joystick takes no input.
    /// </summary>
    public void On_Manual(Vector2 movement)
    {
        if (!enabled)
        {
            return;
        }
        if (movement != Vector2.zero)
        {
            moving = true;
            On_JoystickMove?.Invoke(new MovingJoystick { joystickName = name, joystickAxis = movement });
        }
        else if (moving)
        {
            moving = false;
            On_JoystickMoveEnd?.Invoke(new MovingJoystick { joystickName = name, joystickAxis = Vector2.zero });
        }
    }
}

/// <summary>What a joystick event reports: which joystick moved, and its axis (each part -1..1).</summary>
public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}
