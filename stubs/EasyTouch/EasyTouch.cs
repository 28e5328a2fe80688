// Stand-in for the Easy Touch asset's touch dispatcher: no touch tracking. The host calls
// EasyTouch.Touch(screenPosition) for a touch; it picks the object under that point with a ray
// from the main camera and raises the static On_TouchStart.
using UnityEngine;

public static class EasyTouch
{
    public delegate void TouchStartHandler(Gesture gesture);

    public static event TouchStartHandler On_TouchStart;

    /// <summary>
    /// A touch starting at screenPosition (pixels). The gesture's pickObject is the object whose
    /// collider the main camera's ray through that point hits first, or null when it hits nothing
    /// or there is no main camera.
    /// </summary>
    public static void Touch(Vector2 screenPosition)
    {
        GameObject picked = null;
        Camera camera = Camera.main;
        RaycastHit hit;
        if (camera != null && Physics.Raycast(camera.ScreenPointToRay(screenPosition), out hit))
        {
            picked = hit.collider.gameObject;
        }
        On_TouchStart?.Invoke(new Gesture { pickObject = picked, position = screenPosition });
    }
}

/// <summary>What a touch event reports: the picked object (or null) and the screen position.</summary>
public class Gesture
{
    public GameObject pickObject;
    public Vector2 position;
}
