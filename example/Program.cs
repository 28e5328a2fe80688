// The start: it does the engine's part for the game's first scene and no more. It registers the
// build's scene list, builds the main menu as the scene holds it, runs the loop at 60 frames a
// second, presses the menu's Play button as the UI button does, and runs until the level select
// is loaded, which it builds with its level buttons. The log and each scene load are printed.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main()
	{
		Host.Reset();
		Host.Scene(0, "StartMenu", BuildMainMenu);
		Host.Scene(2, "LevelSelect", BuildLevelSelect);
		for (int n = 1; n <= 15; n++) Host.Scene(n + 2, "level" + n);
		Host.Scene(18, "story2");
		Host.Scene(19, "story3");

		Host.Load(0);
		Host.Run(1f);
		Button play = GameObject.Find("Canvas/Menu/Play").GetComponent<Button>();
		Console.WriteLine("Pressing Play");
		play.onClick.Invoke();
		bool reached = Host.RunUntil(() => Application.loadedLevel == 2, 5f);
		Host.Run(0.5f);
		Console.WriteLine(reached ? "Level select reached" : "Level select not reached");
		return reached ? 0 : 1;
	}

	static void MainCamera()
	{
		var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		cam.transform.position = new Vector3(0, 1, -10);
	}

	static void BuildMainMenu()
	{
		MainCamera();
		var canvas = new GameObject("Canvas", typeof(Canvas));
		var menu = new GameObject("Menu", typeof(RectTransform));
		menu.transform.SetParent(canvas.transform, false);
		var exit = new GameObject("ExitDialog", typeof(RectTransform));
		exit.transform.SetParent(canvas.transform, false);
		exit.SetActive(false);
		mainmenu script = canvas.AddComponent<mainmenu>();
		script.mainmenudialoges = menu;
		script.dialogexit = exit;
		foreach (string name in new[] { "Play", "FeedBack", "MoreApps" })
		{
			var button = new GameObject(name, typeof(Image), typeof(Button));
			button.transform.SetParent(menu.transform, false);
		}
		GameObject.Find("Canvas/Menu/Play").GetComponent<Button>().onClick.AddListener(script.GamePlay);
		GameObject.Find("Canvas/Menu/FeedBack").GetComponent<Button>().onClick.AddListener(script.FeedBack);
		GameObject.Find("Canvas/Menu/MoreApps").GetComponent<Button>().onClick.AddListener(script.MoreApps);
	}

	static void BuildLevelSelect()
	{
		MainCamera();
		var canvas = new GameObject("Canvas", typeof(Canvas));
		var loading = new GameObject("Loading", typeof(RectTransform));
		loading.transform.SetParent(canvas.transform, false);
		loading.SetActive(false);
		var select = new GameObject("LevelSelection", typeof(AudioSource));
		LevelSelection script = select.AddComponent<LevelSelection>();
		script.loading = loading;
		script.levels = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			var level = new GameObject("Level" + (i + 1), typeof(Image), typeof(Button));
			level.transform.SetParent(canvas.transform, false);
			level.GetComponent<Button>().enabled = false;
			var lockIcon = new GameObject("Lock", typeof(Image));
			lockIcon.transform.SetParent(level.transform, false);
			script.levels[i] = level;
		}
	}
}
