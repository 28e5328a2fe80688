/*
 * Drives the Animator on the person object from joystick events and static flags read from
 * HeroController and herohealth. On joystick move, the absolute vertical axis picks walk or run,
 * or "Flying Mode" while flying. When the joystick is released, the hero returns to idle2, or to
 * the flying state. Each frame, a set lifeEnd flag plays death. A set aniControl flag starts a
 * coroutine that clears it one second later, which lets the ground animations run again. Handlers
 * are added in OnEnable and removed in OnDisable and OnDestroy, so a disabled object gets no
 * joystick callbacks.
 */
using UnityEngine;
using System.Collections;

public class JoystickEventrifl : MonoBehaviour
{
    public GameObject person;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so while lifeEnd stays true, Play("death") is called again
        // on each frame.
        if (herohealth.lifeEnd)
        {
            person.GetComponent<Animator>().Play("death");
        }
        if(HeroController.aniControl)
        { 
            // This runs every frame while aniControl is true, so several againtrue coroutines can
            // be pending; the first to finish clears the flag about one second after it was set.
            StartCoroutine("againtrue");
        }
    }


    void OnEnable()
    {
        //--Register the delegate or parameter => The method receive the same parameter (DERIVATE FROM System.EventArgs)
        EasyJoystick.On_JoystickMove += new EasyJoystick.JoystickMoveHandler(On_JoystickMove);
        EasyJoystick.On_JoystickMoveEnd += new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd);
    }

    void OnDisable()
    {
        //--Unregister the delegate/method
        EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove);
        // Removing through a new delegate works because delegate equality compares target and
        // method, so this drops the handler added in OnEnable.
        EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd);
    }


    void OnDestroy()
    {
        //--Unregister the delegate/method
        EasyJoystick.On_JoystickMove -= new EasyJoystick.JoystickMoveHandler(On_JoystickMove);
        // Removing a handler that is not registered has no effect, so running this after OnDisable
        // changes nothing.
        EasyJoystick.On_JoystickMoveEnd -= new EasyJoystick.JoystickMoveEndHandler(On_JoystickMoveEnd);
    }
    /*eventButton.name文字必须与脚本的控件名一致（参照继承MovingJoystick的类中的JoystickName中添加的文字）*/
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Both joystick names are treated alike, so either joystick drives the same animations.
        if (move.joystickName == "Move_Turn_Joystick"  || move.joystickName == "joystick")
        {
            // While aniControl is true and the hero is not flying, neither branch runs and release
            // leaves the current state playing; flying always takes precedence over idle.
            if(!HeroController.aniControl&& !HeroController.isFlying)
            {
                person.GetComponent<Animator>().Play("idle2");
            }
            if(HeroController.isFlying)
            {
                person.GetComponent<Animator>().Play("Flying Mode");
            }
        }   
    }


    void On_JoystickMove(MovingJoystick move)
    {
        if (move.joystickName == "Move_Turn_Joystick" || move.joystickName == "joystick")
        {
            //播放移动动画
            if(!HeroController.aniControl && !HeroController.isFlying)
            {
                // For example, axis y 0.3 plays walk, while 0.5 or -0.8 plays run. Exactly 0 plays
                // nothing and keeps the current state. Only y is read, so purely sideways input
                // changes no animation.
                if (Mathf.Abs(move.joystickAxis.y) > 0 && Mathf.Abs(move.joystickAxis.y) < 0.5)
                {
                    person.GetComponent<Animator>().Play("walk");
                    person.GetComponent<Animator>().SetBool("isidle", false);
                    person.GetComponent<Animator>().SetBool("isReact", false);
                }
                else if ((Mathf.Abs(move.joystickAxis.y) >= 0.5))
                {
                    person.GetComponent<Animator>().Play("run");
                    person.GetComponent<Animator>().SetBool("isidle", false);
                    person.GetComponent<Animator>().SetBool("isReact", false);
                }
            }
            // This is not an else, so it runs even while aniControl is true; the ground branch
            // above is the only one gated by aniControl.
            if (HeroController.isFlying)
            {
                if (Mathf.Abs(move.joystickAxis.y) > 0 && Mathf.Abs(move.joystickAxis.y) < 0.5)
                {
                    person.GetComponent<Animator>().Play("Flying Mode");
                    person.GetComponent<Animator>().SetBool("isidle", false);
                    person.GetComponent<Animator>().SetBool("isReact", false);
                }
                else if ((Mathf.Abs(move.joystickAxis.y) >= 0.5))
                {
                    // Both speed bands play the same flying state; the split only stops a zero
                    // axis from calling Play.
                    person.GetComponent<Animator>().Play("Flying Mode");
                    person.GetComponent<Animator>().SetBool("isidle", false);
                    person.GetComponent<Animator>().SetBool("isReact", false);
                }
            }

        }
    }

    IEnumerator againtrue()
    {
        // WaitForSeconds counts scaled time, so with a timeScale of 0, aniControl stays set.
        yield return new WaitForSeconds(1.0f);
        HeroController.aniControl = false;
    }
}
