/*
 * Keeps each level's countdown in static fields shared with GameDialogs and other scripts. Start
 * loads the limit for the current scene index and resets the flags, and Update counts the limit
 * down while the game is not paused. When the countdown drops below zero, Update opens the main
 * camera's times-up dialog once and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TimeController : MonoBehaviour
{

	
	public static float timeToCompleteLevel;
	public Text timeTM;
	public static bool isTimeOver;
	public static int[] timeToCompleteLevels = new int[]{180,0,0,200,120,150,350,120,425,120,180,450,120,450,300,450,450,400,500,1000,1000,1000};
	public static bool isGamePaused;
	public static int vehicletaken = 0;
    public Camera cam;
	
	void Start ( )
	{
		// Indexed by build index, so the array needs an entry for every scene that holds this
		// component.
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		isTimeOver = false;
		isGamePaused = false;
		vehicletaken = 0;
	}
	
	void Update ( )
	{
		// Only scenes 4 and 6 count down; the >= 0 guard stops the count just below zero.
		if(Application.loadedLevel == 4)
		{
		if (timeToCompleteLevel >= 0 && !isGamePaused) 
		{
			timeToCompleteLevel -= Time.deltaTime;
			HeroController.islevelcomplete = true;
		}

		}

		if(Application.loadedLevel == 6)
		{
			if (timeToCompleteLevel >= 0 && !isGamePaused) 
			{
			timeToCompleteLevel -= Time.deltaTime;
			}

		}









		 // isTimeOver makes this fire only once, and only scenes 5 and 6 open the dialog.
		 if (timeToCompleteLevel < 0 && !isTimeOver) 
		{
			if(Application.loadedLevel == 5 || Application.loadedLevel == 6)
			{
				 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp ( );
			 	 isTimeOver = true;
			 	 Time.timeScale = 0;
			}
		}
		if (Application.loadedLevel == 4)
		{
			 timeTM.text = "" + (int)timeToCompleteLevel;
		} else 
		{
         // Shows the whole seconds left and the limit; for example, 87.4 seconds left in scene 6
         // reads 87:350.
         timeTM.text = "" + (int)timeToCompleteLevel +":"+ timeToCompleteLevels[Application.loadedLevel];	 
		} 
	}
}
