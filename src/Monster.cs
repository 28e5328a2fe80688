/*
 * Replaces a touched object with a new enemy: the picked object is destroyed and a copy of enemy
 * spawns at a random point along the top edge of the screen.
 */
using UnityEngine;

public class Monster : MonoBehaviour
{
    public GameObject enemy;
    void OnEnable()
    {
        EasyTouch.On_TouchStart += new EasyTouch.TouchStartHandler(On_TouchStart);
    }

    void OnDisable()
    {
        EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(On_TouchStart);
    }

    void On_TouchStart(Gesture gesture)
    {
        if (gesture.pickObject != null)
        {
            Destroy(gesture.pickObject);
            CreateMonster();
        }
    }


    void CreateMonster()
    {
        if (enemy != null)
        {
            // The integer Random.Range excludes its maximum, so x runs from 0 to width-1. A depth
            // of twice the near clip plane places the spawn just in front of the camera.
            Instantiate(enemy, Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Screen.height, Camera.main.nearClipPlane * 2f)), Quaternion.identity);
        }
    }

}
