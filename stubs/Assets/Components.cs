// Stand-ins for store assets the scripts only switch on and off: plain components with no
// behaviour of their own, holding only the members the scripts use.
using UnityEngine;

// Stand-in for the car physics asset's controller: the scripts only set `.enabled` when the hero
// gets in or out of a car.
public class RCCCarControllerV2 : MonoBehaviour
{
}

// Stand-in for the minimap asset's marker: the scripts only set whether it shows on the map.
public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}

// Stand-in for the minimap asset's canvas controller: the scripts only set `.enabled`.
public class MapCanvasController : MonoBehaviour
{
}

// Stand-in for the radar asset: the scripts only set `.enabled`.
public class RadarSystem : MonoBehaviour
{
}
