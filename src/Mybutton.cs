/*
 * Tests whether the mouse ray hits a given object. The static HitChecker calls forward to the
 * instance that Start stores in mybutton. That instance casts a ray from the mouse position
 * through Camera.main or through a supplied camera.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour 
{

    private RaycastHit hit;
    private Ray ray;
    public static Mybutton mybutton;
    void Start()
    {
        mybutton = new Mybutton();


    }


    public static bool HitChecker(GameObject button)
    {
      return mybutton.Basichit(button);
    }
   public static bool HitChecker(GameObject button,Camera hcamera)
   {
       return mybutton.Basichit(button, hcamera);
   }

   public bool Basichit(GameObject button)
   {
       ray = Camera.main.ScreenPointToRay(Input.mousePosition);
       // Returns true only when the nearest collider hit belongs to button itself; a hit on a
       // child or any other object, or no hit at all, returns false.
       if (Physics.Raycast(ray, out hit))
       {
           if (hit.collider.gameObject == button)
           {
               return true;
           }
           return false;
       }
       else { return false; }
   }


    public bool Basichit(GameObject button, Camera camera)
    {
        ray = camera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject == button)
            {
                return true;
            }
            return false;
        }
        else { return false; }
    }

}
