/*
 * Ad ids for the Android build: the AdMob app id that mainmenu passes to MobileAds.Initialize, and
 * the banner and interstitial unit ids that GoogleMobileAdsDemoScript loads. The values are
 * placeholders, to be replaced with the real ids.
 */
using UnityEngine;

public class AdNetworkID_Android {
	public static string appId = "ca-app-pub-0000000000000000~0000000000";
	public static string AD_MOB_ID = "ca-app-pub-0000000000000000/0000000000";
	public static string AD_MOB_INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000000";
}
