/*
 * Drives the in-level end and pause screens. Success, failure and time-up each show an AdMob
 * interstitial, mute audio and raise the static TimeController.isGamePaused flag; each then shows
 * its panel over allBG and hides the vehicle controls. The pause screen also freezes
 * Time.timeScale and hides whichever car buttons the static carenter flags mark. The button
 * handlers restore audio and then load the main menu, the same scene or the next scene index.
 * Dia_Success records progress in the LevelOpen preference that LevelSelection reads to unlock
 * buttons, and TimeController calls Dia_TimesUp on the main camera's instance.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	int cash;
	public GameObject success,failed,timesup,gameover,paused,allBG,gearpad,breakpad,racepad,siren,kickbtn, punchbtn,hero,joystick2;
	public GameObject Bbtn,Bbtn2,Wbtn,Wbtn2,Ybtn,Ybtn2,Rbtn,Rbtn2,P1btn,P2btn,K1btn,K2btn,aim;
	public GameObject btn_Paused;
	private RaycastHit hit;
	private Ray ray;
	public Camera cam;
	public GameObject joystickcontrols;
	public GameObject loading;
	public static bool ads = false;

	private int[] timeToCompleteLevels = new int[]{0,0,0,10,160,140,120,100,120,130,145,150,165};

	void Start ( ) 
	{
		// Time.timeScale survives scene loads, and the pause and time-up paths leave it at 0, so
		// each level starts by restoring normal speed.
		Time.timeScale = 1;
		// Ads are loaded here so that ShowAdd and Dia_Paused have an interstitial ready later.
		GoogleMobileAdsDemoScript.RequestInterstitial ( ); 
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		if(Application.loadedLevel == 11)
		{
			HeroController.carcount = 4;
		}

		// Looked up by hierarchy path; if nothing is found it stays null and ShowAdd skips hiding
		// it.
		btn_Paused = GameObject.Find ( "GUI/Heart/PauseLiL" );
		
	}

	void Update ( )
	{
	}
	public void ShowAdd ( )
	{ 
		GoogleMobileAdsDemoScript.ShowInterstitial ( );
		if(btn_Paused){
		btn_Paused.SetActive ( false );	
		}
	}
	
	public void Dia_Success ( ) 
	{	
		ShowAdd();
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		success.SetActive ( true );
		allBG.SetActive ( true );
		DisableVehControls ( false );
		// Progress only ever rises: the scene index minus one is stored when it is higher. For
		// example, finishing scene 5 raises LevelOpen from 3 to 4, but replaying scene 3 leaves 4
		// alone.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel - 1) 
		{
			PlayerPrefs.SetInt ("LevelOpen", Application.loadedLevel - 1);
		}
	}

	public void Dia_Failed ( ) 
	{
		ShowAdd();
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		failed.SetActive ( true );
		allBG.SetActive ( true );
		DisableVehControls ( false );
		
	}  

	/// <summary>
	/// When show is true it opens the pause panel and shows a Chartboost interstitial. When show is
	/// false it hides the panel and restores vehicle controls, but time and the pause flag are still
	/// set here, so Btn_Resume calls this first and then overrides them.
	/// </summary>
	public void Dia_Paused ( bool show ) 
	{
		if (show)
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		}
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		paused.SetActive ( show );
		allBG.SetActive ( show );
		DisableVehControls ( !show );
		Time.timeScale = 0.0F;
		aim.SetActive(false);
		// Each carenter flag marks a car button as shown; that button is hidden while paused, and
		// Btn_Resume shows it again from the same flag. The second flag of each pair also hides
		// the punch and kick buttons.
		if(carenter4.Hide==true)
		{
			Bbtn.SetActive(false);
		}
		if(carenter4.EHide==true)
		{
			Bbtn2.SetActive(false);
			P1btn.SetActive(false);
			P2btn.SetActive(false);
			K1btn.SetActive(false);
			K2btn.SetActive(false);
		}
		if(carenter2.WHide==true)
		{
			Wbtn.SetActive(false);
		}
		if (carenter2.WEHide == true)
		{
			Wbtn2.SetActive(false);
			P1btn.SetActive(false);
			P2btn.SetActive(false);
			K1btn.SetActive(false);
			K2btn.SetActive(false);
		}
		if (carenter1.YHide == true)
		{
			Ybtn.SetActive(false);
		}
		if (carenter1.YEHide == true)
		{
			Ybtn2.SetActive(false);
			P1btn.SetActive(false);
			P2btn.SetActive(false);
			K1btn.SetActive(false);
			K2btn.SetActive(false);
		}
		if (carenter3.RHide == true)
		{
			Rbtn.SetActive(false);
		}
		if (carenter3.REHide == true)
		{
			Rbtn2.SetActive(false);
			P1btn.SetActive(false);
			P2btn.SetActive(false);
			K1btn.SetActive(false);
			K2btn.SetActive(false);
		}
	}

	public void Dia_TimesUp ( ) 
	{
		ShowAdd();
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		timesup.SetActive ( true );
		allBG.SetActive ( true );
		DisableVehControls ( false );
	}
	
	/// <summary>
	/// visible: true shows the kick, punch, gear and siren controls, and false hides
	/// them.
	/// </summary>
	public void DisableVehControls ( bool visible ) 
	{
		kickbtn.SetActive(visible);
		punchbtn.SetActive(visible);
		gearpad.SetActive(visible);
		siren.SetActive(visible);
	}

	public void Btn_Main ( ) 
	{
		AudioListener.volume = 1;
		Application.LoadLevel ( 0 );
	}
	
	public void  Btn_Restart ( ) 
	{
		// Static fields survive Application.LoadLevel, so the vehicle count and the carenter death
		// flags are cleared by hand before the scene restarts.
		TimeController.vehicletaken=0;
		AudioListener.volume = 1;
		// The reload completes after this frame, so the loading screen and joystick changes below
		// are still applied to the current scene.
		Application.LoadLevel ( Application.loadedLevel );
		loading.SetActive(true);
		joystickcontrols.SetActive(false);
		carenter2.die=false;
		carenter4.die2 = false;
		carenter3.die3 = false;
		carenter1.die4 = false;
	}
	
	public void  Btn_Next ( ) 
	{
		TimeController.vehicletaken=0;
		carenter2.die=false;
		carenter4.die2 = false;
		carenter3.die3 = false;
		carenter1.die4 = false;
		AudioListener.volume = 1;
		// Levels are consecutive scene indices, so the next level is the build index plus one.
		Application.LoadLevel ( Application.loadedLevel + 1 ); 
    }

    public void  Btn_Resume ( ) 
	{
		// Called before the lines below because Dia_Paused(false) also zeroes timeScale and sets
		// the pause flag; the following assignments undo that.
		Dia_Paused (false);	
		AudioListener.volume = 1;
		TimeController.isGamePaused = false;
		Time.timeScale = 1.0F;
		aim.SetActive(true);
		// Each car button is shown exactly when its carenter flag is true, which reverses the
		// hiding done in Dia_Paused.
		if(carenter4.Hide == false)
		 {
		   Bbtn.SetActive(false);
	     } else if(carenter4.Hide ==true)
		 {
		   Bbtn.SetActive(true);
	     }	
        if(carenter4.EHide==true)
		{
		Bbtn2.SetActive(true);
		} else if(carenter4.EHide==false){ Bbtn2.SetActive(false);}
		if(carenter2.WHide==false)
		 {
		   Wbtn.SetActive(false);
	     } else if(carenter2.WHide ==true)
		 {
		   Wbtn.SetActive(true);
	     }
	    if(carenter2.WEHide==true)
		{
		Wbtn2.SetActive(true);
		} else if(carenter2.WEHide==false)
		{Wbtn2.SetActive(false);}
		if(carenter1.YHide==false)
		 {
		   Ybtn.SetActive(false);
	     } else if(carenter1.YHide ==true)
		 {
		   Ybtn.SetActive(true);
	     }
	    if(carenter1.YEHide==true)
		{
		Ybtn2.SetActive(true);
		} else if(carenter1.YEHide==false)
		{Ybtn2.SetActive(false);}
		if(carenter3.RHide==false)
		 {
		   Rbtn.SetActive(false);
	     } else if(carenter3.RHide ==true)
		 {
		   Rbtn.SetActive(true);
	     }
	    if(carenter3.REHide==true)
		{
		Rbtn2.SetActive(true);
		} else if(carenter3.REHide==false)
		{Rbtn2.SetActive(false);}
	}
}
