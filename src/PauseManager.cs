/*
 * Escape toggles the canvas and calls Pause, which flips Time.timeScale between 0 and 1 and then
 * picks the paused or unpaused mixer snapshot from the new scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class PauseManager : MonoBehaviour {

    public AudioMixerSnapshot paused;
    public AudioMixerSnapshot unpaused;

    Canvas canvas;

    void Start ()
    {
        canvas = GetComponent<Canvas>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            canvas.enabled = !canvas.enabled;
            Pause ();
        }
	}

    public void Pause ()
    {
        // Any scale other than 0 becomes 0, so a slowed scale such as 0.5 pauses rather than
        // resumes.
        Time.timeScale = ( Time.timeScale == 0 ? 1 : 0);
        Lowpass ();
    }

    void Lowpass ()
    {
        if(Time.timeScale == 0){
            paused.TransitionTo( .01f );
        } else {
            unpaused.TransitionTo( .01f );
        }
    }

    public void Quit ()
    {
        Application.Quit();
    }
}
