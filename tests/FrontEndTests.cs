// The main menu and its ads, the story select, the level select, the loading screen
// and the showroom.
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class FrontEndTest : SceneTest
{
	/// <summary>
	/// Clears the static banner and interstitial so that an ad created by an earlier test does not
	/// carry over into this one, since static fields outlive any single test instance.
	/// </summary>
	protected FrontEndTest()
	{
		GoogleMobileAdsDemoScript.bannerView = null;
		GoogleMobileAdsDemoScript.interstitial = null;
	}

	protected mainmenu menu;
	protected GameObject panel, exitDialog;

	/// <summary>
	/// Builds the main menu directly in the current scene with the exit dialog hidden. Scene 2 is
	/// registered first so that menu.GamePlay has a level to load.
	/// </summary>
	protected void BuildMenu()
	{
		Host.Scene(2, "LevelSelect");
		Build(() =>
		{
			GameObject canvas = Obj("Canvas");
			panel = Obj("Menu", canvas);
			exitDialog = Obj("ExitDialog", canvas);
			exitDialog.SetActive(false);
			menu = Add<mainmenu>(canvas);
			menu.mainmenudialoges = panel;
			menu.dialogexit = exitDialog;
		});
	}

	protected LevelSelection select;

	/// <summary>
	/// Registers scene 0 as the back target and scene 2 as the level select, which is only built
	/// when Host.Load(2) runs. Callers set LevelOpen beforehand because the select reads it when it
	/// wakes.
	/// </summary>
	protected void RegisterLevelSelect()
	{
		Host.Scene(0, "StartMenu");
		Host.Scene(2, "LevelSelect", () =>
		{
			Camera0();
			select = Add<LevelSelection>(Obj("LevelSelection"));
			Add<AudioSource>(select.gameObject);
			select.loading = Obj("Loading");
			select.loading.SetActive(false);
			// Fifteen level buttons start disabled, each with a Lock object as child 0, which the
			// tests read to see whether a level is still shown as locked.
			select.levels = new GameObject[15];
			for (int i = 0; i < 15; i++)
			{
				var level = new GameObject("Level" + (i + 1), typeof(Image), typeof(Button));
				level.GetComponent<Button>().enabled = false;
				Obj("Lock", level);
				select.levels[i] = level;
			}
		});
	}

	protected excavatorselectionscript room;

	/// <summary>
	/// Saves the cash before loading so the showroom can read it at start, then loads scene 1 and
	/// steps once so its start code has run. Scenes 0 and 2 are registered as the targets of back
	/// and select.
	/// </summary>
	protected void LoadShowroom(int cash)
	{
		PlayerPrefs.SetInt("myCash", cash);
		Host.Scene(0, "StartMenu");
		Host.Scene(2, "LevelSelect");
		Host.Scene(1, "Showroom", () =>
		{
			Camera0();
			room = Add<excavatorselectionscript>(Obj("Showroom"));
			room.textLocked = Obj("Locked");
			room.prizeObj = Obj("Prize");
			room.yellow = Obj("Yellow");
			Add<rotationexcavator>(room.yellow);
			room.red = Obj("Red");
			room.three = Obj("Three");
			room.four = Obj("Four");
			// The arrows sit three units either side of the origin and select sits below it, so
			// clicks at their positions land on separate boxes.
			room.left = Box("Left", -3);
			room.right = Box("Right", 3);
			Box("select", 0, -2);
			room.prices = Add<TextMesh>(Obj("Price"));
			room.totalSCore = Add<TextMesh>(Obj("Total"));
			GameObject model = Obj("Model");
			// Eleven distinct materials let the showroom test compare the model's list with the
			// one the shift component ends up holding.
			Add<MeshRenderer>(model).materials = Enumerable.Range(0, 11).Select(i => new Material("m" + i)).ToArray();
			Add<shift>(Obj("Shift")).t = model;
		});
		Host.Load(1);
		Host.Step();
	}

	/// <summary>
	/// Puts the main camera ten units behind the origin so that objects placed at z 0 project onto
	/// the screen for ClickOn and ScreenPoint.
	/// </summary>
	protected static void Camera0() => Add<Camera>(Obj("Main Camera", tag: "MainCamera")).transform.position = new Vector3(0, 0, -10);

	protected static GameObject Box(string name, float x, float y = 0) => Box(name, new Vector3(x, y, 0));

	protected static void ClickOn(GameObject g) => Host.Click(Host.ScreenPoint(g.transform.position));

	protected static void BackKey()
	{
		Host.KeyUp(KeyCode.Escape);
		Host.Step();
	}

	/// <summary>Loads the scene, lets it start and checks which scene its back key loads.</summary>
	protected static void BackFrom(int scene, int loads)
	{
		// Stepping before the key lets the scene's start code run, so the back key is handled by a
		// scene that has started.
		Host.Load(scene);
		Host.Step();
		BackKey();
		Assert.Equal(loads, Application.loadedLevel);
	}
}

public class FrontEndMenuTests : FrontEndTest
{
	[Fact]
	public void MenuSetsUpAdsAndItsButtonsAndBackKeyWork()
	{
		BuildMenu();
		// Caching happens while the menu is built, and the show only follows on the first step, so
		// the call list grows from one entry to two.
		Assert.Equal(new[] { "cache:Home Screen" }, Chartboost.Calls);
		Host.Step();
		Assert.Equal(new[] { "cache:Home Screen", "show:Home Screen" }, Chartboost.Calls);
		Assert.Equal(AdNetworkID_Android.appId, MobileAds.AppId);
		Assert.True(GoogleMobileAdsDemoScript.bannerView.Loaded);
		InterstitialAd first = GoogleMobileAdsDemoScript.interstitial;
		Assert.True(first.IsLoaded());

		menu.FeedBack();
		menu.MoreApps();
		Assert.Equal(new[] { "mailto:" + AdNetwork.feedbackMail, AdNetwork.storeLink }, Host.OpenedUrls);

		// On Android the back key shows the loaded interstitial and swaps the menu panel for the
		// exit dialog.
		BackKey();
		Assert.Equal(new[] { first }, InterstitialAd.ShownAds);
		Assert.True(exitDialog.activeSelf);
		Assert.False(panel.activeSelf);

		// No hides the dialog and requests a fresh interstitial, which is why the next back key
		// can show a second ad.
		menu.No();
		Assert.False(exitDialog.activeSelf);
		Assert.True(panel.activeSelf);
		Assert.NotSame(first, GoogleMobileAdsDemoScript.interstitial);
		Assert.True(GoogleMobileAdsDemoScript.interstitial.IsLoaded());
		BackKey();
		Assert.Equal(2, InterstitialAd.ShownAds.Count);

		// Yes only asks to quit and leaves the menu running, so GamePlay still loads scene 2 once
		// the host has stepped.
		menu.Yes();
		Assert.True(Host.QuitRequested);
		menu.GamePlay();
		Host.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SecondBackKeyFindsNoLoadedInterstitialAndOnlyLogs()
	{
		BuildMenu();
		Host.Step();
		// Without No in between, the first back key uses up the only interstitial. The second back
		// key then finds none loaded, logs instead, and leaves the exit dialog open.
		BackKey();
		BackKey();
		Assert.Single(InterstitialAd.ShownAds);
		Assert.Contains("Interstitial is not ready yet", Host.Log);
		Assert.True(exitDialog.activeSelf);
		Assert.False(panel.activeSelf);
		Assert.Empty(Host.Errors);
	}
}

public class FrontEndAdsTests : FrontEndTest
{
	[Fact]
	public void RequestsReplaceEarlierAdsAndShowUsesTheLoadedOne()
	{
		// Each request destroys the ad it replaces, so requesting twice leaves one live banner and
		// one live interstitial.
		GoogleMobileAdsDemoScript.RequestBanner();
		BannerView oldBanner = GoogleMobileAdsDemoScript.bannerView;
		GoogleMobileAdsDemoScript.RequestBanner();
		BannerView banner = GoogleMobileAdsDemoScript.bannerView;
		Assert.True(oldBanner.Destroyed);
		Assert.True(banner.Loaded);
		Assert.Equal(AdPosition.TopLeft, banner.Position);
		Assert.Equal(AdNetworkID_Android.AD_MOB_ID, banner.AdUnitId);

		GoogleMobileAdsDemoScript.RequestInterstitial();
		InterstitialAd oldAd = GoogleMobileAdsDemoScript.interstitial;
		GoogleMobileAdsDemoScript.RequestInterstitial();
		InterstitialAd ad = GoogleMobileAdsDemoScript.interstitial;
		Assert.True(oldAd.Destroyed);
		Assert.Equal(AdNetworkID_Android.AD_MOB_INTERSTITIAL_ID, ad.AdUnitId);

		// ShowInterstitial shows the ad stored at that moment, here the one from the second
		// request, and the opened handler writes to the log.
		GoogleMobileAdsDemoScript.ShowInterstitial();
		Assert.Equal(new[] { ad }, InterstitialAd.ShownAds);
		Assert.Contains("HandleInterstitialOpened event received", Host.Log);
		GoogleMobileAdsDemoScript.destroyBannerr();
		Assert.True(banner.Destroyed);
	}
}

public class FrontEndStoryTests : FrontEndTest
{
	[Fact]
	public void ClickedStoryLoadsItsSceneAndOtherInputLoadsNothing()
	{
		Host.Scene(1, "StorySelect", () =>
		{
			Camera0();
			Add<lvlslct0>(Obj("StorySelect"));
			// Three boxes at x -3, 0 and 3 stand for the three stories.
			for (int i = 0; i < 3; i++) Box("story" + (i + 1), 3 * i - 3);
		});
		// Each pair is a box name and the scene index that a click on that box is expected to
		// load.
		foreach (var (story, index) in new[] { ("story1", 2), ("story2", 18), ("story3", 19) })
		{
			Host.Load(1);
			Host.Step();
			GameObject target = GameObject.Find(story);
			// The mouse is moved onto the story and stepped once before any click, so hover comes
			// before press.
			Host.MousePosition(Host.ScreenPoint(target.transform.position));
			Host.Step();
			// A click at (0, 3, 0) hits none of the boxes, so the story scene must stay loaded.
			Host.Click(Host.ScreenPoint(new Vector3(0, 3, 0)));
			Assert.Equal(1, Application.loadedLevel);
			ClickOn(target);
			Assert.Equal(index, Application.loadedLevel);
		}
		Assert.Empty(Host.Errors);
	}
}

public class FrontEndLevelSelectTests : FrontEndTest
{
	[Fact]
	public void SavedProgressUnlocksButtonsAndButtonsLoadOrGoBack()
	{
		// With LevelOpen 3 the first three buttons are enabled and lose their locks, while levels
		// 4 to 15 stay locked.
		PlayerPrefs.SetInt("LevelOpen", 3);
		RegisterLevelSelect();
		Host.Load(2);
		Host.Step();
		// The select creates the Android exit dialog through Java calls on start. The platform
		// test expects none of these calls off Android.
		Assert.Equal(new[] { "com.unity.exitdialog.MainActivity.instance", "com.unity.exitdialog.MainActivity.CreateExitDialog" }, AndroidJavaObject.Calls);
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal(i < 3, select.levels[i].GetComponent<Button>().enabled);
			Assert.Equal(i >= 3, select.levels[i].transform.GetChild(0).gameObject.activeSelf);
		}

		// button stores the chosen level in the static lnumber, which the loading screen reads
		// later, and shows the loading overlay.
		select.button(4);
		Assert.Equal(4, LevelSelection.lnumber);
		Assert.True(select.loading.activeSelf);

		select.backbuttton();
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
		BackFrom(2, 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SavedLevelOpenIsNormalisedOnWake()
	{
		RegisterLevelSelect();
		// Each pair is a saved value and the value expected after waking, where -1 means the key
		// is deleted. A missing key or 0 becomes 1, 16 is capped to 15, and the result is written
		// back to PlayerPrefs.
		foreach (var (saved, open) in new[] { (-1, 1), (0, 1), (7, 7), (15, 15), (16, 15) })
		{
			if (saved < 0) PlayerPrefs.DeleteKey("LevelOpen"); else PlayerPrefs.SetInt("LevelOpen", saved);
			Host.Load(2);
			Assert.Equal(open, select.levelOpen);
			Assert.Equal(open, PlayerPrefs.GetInt("LevelOpen"));
		}
	}
}

public class FrontEndLoadingTests : FrontEndTest
{
	[Fact]
	public void LoadingScreenFillsWithProgressUntilTheLevelIsLoadedWhileSpinnersTurn()
	{
		// Level n is registered as scene n + 2, so lnumber 3 is expected to load scene 5, named
		// level3.
		for (int n = 1; n <= 15; n++) Host.Scene(n + 2, "level" + n);
		LevelSelection.lnumber = 3;
		Image bar = null, filler = null;
		GameObject spinner = null, stepper = null, back = null;
		Build(() =>
		{
			GameObject panel = Obj("Loading");
			bar = new GameObject("Bar", typeof(Image)).GetComponent<Image>();
			bar.transform.SetParent(panel.transform, false);
			Add<loadingbar>(bar.gameObject);
			filler = new GameObject("Filler", typeof(Image)).GetComponent<Image>();
			Add<loadingcolorful>(filler.gameObject).speed = 40;
			spinner = new GameObject("Spinner", typeof(Image));
			Add<SimpleLoading>(spinner);
			stepper = new GameObject("Stepper", typeof(Image));
			Add<simplerotate>(stepper).rotateSpeed = 50;
			back = new GameObject("Back", typeof(Image));
			Add<rotatetotate>(back);
		});

		var fills = new System.Collections.Generic.List<float>();
		var colorful = new System.Collections.Generic.List<float>();
		// The loop stops as soon as a new level is loaded, or after ten frames. Four recorded
		// values mean the load landed on the fourth step.
		for (int frame = 0; frame < 10 && Application.loadedLevel == 0; frame++)
		{
			Host.Step();
			fills.Add((float)System.Math.Round(bar.fillAmount, 3));
			colorful.Add((float)System.Math.Round(filler.fillAmount, 3));
		}
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("level3", Application.loadedLevelName);
		// The bar grows by 0.3 a frame until the load finishes. The colourful filler wraps from 1
		// back to 0, so its fill is a cycle rather than progress.
		Assert.Equal(new[] { 0f, 0.3f, 0.6f, 0.9f }, fills);
		Assert.Equal(new[] { 0.667f, 1f, 0f, 0.667f }, colorful);
		Assert.Equal(346.67f, spinner.transform.eulerAngles.z, 1);
		Assert.Equal(144f, stepper.transform.eulerAngles.z, 1);
		Assert.Equal(13.33f, back.transform.eulerAngles.z, 1);
		Assert.Empty(Host.Errors);
	}
}

public class FrontEndShowroomTests : FrontEndTest
{
	[Fact]
	public void ShowroomShowsCashSwitchesItemsAndSelectOrBackLeaves()
	{
		LoadShowroom(3000);
		Assert.Equal("Total Score: 3000 $", room.totalSCore.text);
		// shift is expected to copy the model renderer's materials when the showroom starts.
		Assert.Equal(GameObject.Find("Model").GetComponent<Renderer>().materials, GameObject.Find("Shift").GetComponent<shift>().materials);
		Assert.True(room.yellow.activeSelf);
		Assert.False(room.red.activeSelf);
		Assert.Equal(" ", room.prices.text);

		// Left switches to the red machine and sets the static bus to 2. Right returns to yellow
		// with bus 1 and saves that choice under the choice key.
		ClickOn(room.left);
		Host.Step();
		Assert.True(room.red.activeSelf);
		Assert.False(room.yellow.activeSelf);
		Assert.Equal(2, excavatorselectionscript.bus);
		ClickOn(room.right);
		Host.Step();
		Assert.True(room.yellow.activeSelf);
		Assert.Equal(1, excavatorselectionscript.bus);
		Assert.Equal(1, PlayerPrefs.GetInt("choice"));
		float turned = room.yellow.transform.eulerAngles.y;
		// rotationexcavator is expected to turn the yellow model about 18 degrees in one second.
		Host.Run(1f);
		Assert.Equal(18f, room.yellow.transform.eulerAngles.y - turned, 1);

		ClickOn(GameObject.Find("select"));
		Assert.Equal(2, Application.loadedLevel);
		BackFrom(1, 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SecondItemUnlocksFrom2500()
	{
		// 2499 is one short of the 2500 price, so the lock text, prize and price label stay up and
		// select does not leave scene 1. At 2500 the item is unlocked and select loads scene 2.
		foreach (var (cash, locked) in new[] { (2499, true), (2500, false) })
		{
			LoadShowroom(cash);
			ClickOn(room.left);
			Host.Step();
			Assert.Equal(locked, room.textLocked.activeSelf);
			Assert.Equal(locked, room.prizeObj.activeSelf);
			Assert.Equal(locked ? "Price: 2500 $" : " ", room.prices.text);
			ClickOn(GameObject.Find("select"));
			Assert.Equal(locked ? 1 : 2, Application.loadedLevel);
		}
		Assert.Empty(Host.Errors);
	}
}

public class FrontEndPlatformTests : FrontEndTest
{
	[Fact]
	public void BackKeyAndExitDialogAreAndroidOnly()
	{
		// Off Android the back key does nothing on any of the three screens. The menu opens no
		// exit dialog or ad, the level select stays on scene 2 without Java calls, and the
		// showroom stays on scene 1.
		Application.platform = RuntimePlatform.WindowsPlayer;
		BuildMenu();
		Host.Step();
		BackKey();
		Assert.False(exitDialog.activeSelf);
		Assert.Empty(InterstitialAd.ShownAds);

		RegisterLevelSelect();
		BackFrom(2, 2);
		Assert.Empty(AndroidJavaObject.Calls);

		LoadShowroom(0);
		BackKey();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}
}
