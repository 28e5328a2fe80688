/*
 * Awake caches a Chartboost interstitial that Start then shows, after initializing Google Mobile
 * Ads and requesting a banner and an interstitial. On Android, Escape shows the interstitial and
 * swaps the menu panel for the exit dialog. Yes quits, No restores the menu and requests a fresh
 * interstitial, and GamePlay loads scene index 2.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	
	
	
	
	Ray ray;
	RaycastHit hit;
	
	
	public GameObject dialogexit;
	public GameObject mainmenudialoges;

    void Awake()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
    }
	
	void Start () {
		
		GoogleMobileAds.Api.MobileAds.Initialize (AdNetworkID_Android.appId);
		GoogleMobileAdsDemoScript.RequestBanner();
		GoogleMobileAdsDemoScript.RequestInterstitial();
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
	
	
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape)
		    && Application.platform == RuntimePlatform.Android)
		{
			
			GoogleMobileAdsDemoScript.ShowInterstitial();
			dialogexit.SetActive(true);
			mainmenudialoges.SetActive(false);
		}
	}
	
	public void GamePlay()
	{
	
		Application.LoadLevel(2);
	}
	
	public void FeedBack()
	{
		print("FeedBack");
		AdNetwork.SendFeedbackMail ();
		
	}
	
	public void MoreApps()
	{
		print("MoreApps");
		AdNetwork.moreAppsLink ();
		
		
	}
	
	
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		dialogexit.SetActive(false);
		mainmenudialoges.SetActive(true);
		GoogleMobileAdsDemoScript.RequestInterstitial();
	}
	
}
