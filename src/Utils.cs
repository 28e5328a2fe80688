/*
 * Converts positions given for an 800 by 480 layout into pixels on the current screen, and tests
 * for the back key.
 */
using UnityEngine;

public class Utils
{


    public static float getX(float valX)
    {
        // Example: 400 on a 1920-pixel-wide screen is 50 percent, giving 960. percX and percY
        // compute the same values as getX and getY.
        float per = (valX / 800) * 100f; //note : rwidth is reference width i.e 800 for nexus7
        return (per / 100f) * Screen.width;
    }


    public static float getY(float valY)
    {
        float per = (valY / 480) * 100f;//note : rheight is reference height i.e 480 for nexus7
        return (per / 100f) * Screen.height;
    }



    public bool isBackKeyPressed()  //basic funtion to identify backkey press
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }


    public static float percX(float valX)
    {
        float per = (valX / 800) * 100;
        return (per / 100) * Screen.width;
    }


    public static float percY(float valY)
    {
        float per = (valY / 480) * 100;
        return (per / 100) * Screen.height;
    }
}
