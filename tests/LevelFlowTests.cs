// The level flow: the start gate, the intro cutscenes, hero health, the level timers and the
// end and pause dialogs, each run from its own start on a small scene.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact builds its own scene inside Build and drives it with Host.Step or Host.Run. Each one
/// ends by requiring Host.Errors to be empty, so an error logged anywhere in the flow fails the
/// test even when every other assert passes.
/// </summary>
public class LevelFlowTests : SceneTest
{
	/// <summary>
	/// Extra component types for the intro scripts' referenced objects; the street fight facts
	/// later read CharterScript, Animation and AudioSource from fields such as G1 or the victim, so
	/// those objects must carry these components.
	/// </summary>
	static readonly Type[] Actor = { typeof(Animator), typeof(Animation), typeof(AudioSource), typeof(CharterScript) };

	/// <summary>
	/// A fresh Text on its own object, handed to timers as their display so their text can be read
	/// back after each step.
	/// </summary>
	static Text Label() => Add<Text>(Obj("label"));

	/// <summary>The minimap: child 0 (Image, MapCanvasController) with child 0 (Image; its child 1 an Image) and child 1 (Image), all off.</summary>
	static GameObject Map()
	{
		// The Camera child of Mask gets no Image, so the map holds exactly four Images (MapCanvas,
		// Mask, Arrow, Frame), and the gate tests count those four as enabled after Play.
		GameObject map = Obj("map"), a = Obj("MapCanvas", map), b = Obj("Mask", a), c = Obj("Frame", a);
		Obj("Camera", b);
		GameObject arrow = Obj("Arrow", b);
		foreach (GameObject g in new[] { a, b, arrow, c }) Add<Image>(g).enabled = false;
		Add<MapCanvasController>(a).enabled = false;
		return map;
	}

	/// <summary>
	/// Six Image children in order c0 to c5; the timer tests read their enabled flags back in this
	/// order and expect only the fifth, c4, to stay on.
	/// </summary>
	static GameObject Controls(GameObject parent)
	{
		for (int i = 0; i < 6; i++) Add<Image>(Obj("c" + i, parent));
		return parent;
	}

	// ---- level start gate ----

	[Fact]
	public void LevelFlow_GateHidesHudUntilPlayThenStartsTheLevel()
	{
		// The statics are set to nonzero or true before the scene starts, so the first step can
		// show that the gate resets each one to 0 or false.
		Host.Load(5);
		HeroController.carcount = 3; CarController.destinationcount = 2;
		HeroController.islevelcomplete = true; HeroController.isBomb = true;
		lvlStart1 gate = null; TimeController timer = null;
		Build(() =>
		{
			gate = Script<lvlStart1>(Obj("level"));
			Add<EnemySpawner>(gate.gameObject).enabled = false;
			timer = Add<TimeController>(gate.gameObject);
			timer.enabled = false; timer.timeTM = Label();
			gate.map = Map();
			// Everything the Play button should turn on starts off, so the later asserts prove
			// that Btn_Play activated it rather than the scene setup.
			foreach (GameObject g in new[] { gate.MD, gate.hero, gate.buttons, gate.joyssticks }) g.SetActive(false);
		});
		Host.Step();
		// One step is enough for the start-up reset, and the HUD pieces stay hidden until Play
		// while the mission dialog MD is shown.
		Assert.Equal((0, 0, false, false), (HeroController.carcount, CarController.destinationcount, HeroController.islevelcomplete, HeroController.isBomb));
		Assert.All(new[] { gate.timebg, gate.target, gate.lifebg, gate.pause }, g => Assert.False(g.activeSelf));
		Assert.True(gate.MD.activeSelf);

		gate.Btn_Play();
		Host.Step();
		Assert.False(gate.MD.activeSelf);
		Assert.All(new[] { gate.lifebg, gate.pause, gate.hero, gate.target, gate.buttons, gate.joyssticks }, g => Assert.True(g.activeSelf));
		// All four map Images, disabled in Map, must be enabled by Play together with the map
		// controller and the spawner.
		Assert.Equal(4, gate.map.GetComponentsInChildren<Image>().Count(i => i.enabled));
		Assert.True(gate.map.GetComponentInChildren<MapCanvasController>().enabled);
		Assert.True(gate.GetComponent<EnemySpawner>().enabled);
		// The timer text is expected to read this exact value right after Play on index 5.
		Assert.Equal("150:150", timer.timeTM.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_EachGateShowsMissionAndSpawnsOnItsOwnIndices()
	{
		// Inclusive range helper: From(4, 17) yields the 14 values 4 through 17, and From(9, 17)
		// yields 9 through 17.
		int[] From(int a, int b) => Enumerable.Range(a, b - a + 1).ToArray();
		// Each row names a gate type, the indices on which it shows MD at start, and the indices
		// on which Play enables the spawner. For example, lvlStart on index 5 shows MD but leaves
		// the spawner off, because 5 is not in its spawn list.
		foreach (var (type, md, spawn) in new[] {
			(typeof(lvlStart), From(4, 17), new[] { 3, 4, 6, 7, 9, 10, 12 }),
			(typeof(lvlStart1), From(4, 17), From(4, 17)),
			(typeof(lvlStart2), From(9, 17), From(4, 17)) })
			for (int i = 3; i <= 17; i++)
			{
				Host.Load(i);
				MonoBehaviour gate = null;
				Build(() =>
				{
					// The gate type is only known at run time, so it is added through Script with
					// a Type, and its fields are reached by reflection and Get.
					gate = Script(Obj("level"), type, typeof(MapMarker));
					Add<EnemySpawner>(gate.gameObject).enabled = false;
					var timer = Add<TimeController>(gate.gameObject);
					timer.enabled = false; timer.timeTM = Label();
					type.GetField("map").SetValue(gate, Map());
					foreach (string f in new[] { "MD", "hero", "newposition", "enemy1" }) Get(gate, f).SetActive(false);
					if (type == typeof(lvlStart)) Get(gate, "car1").GetComponent<MapMarker>().isActive = false;
				});
				Host.Step();
				// The equality form checks both directions: MD must be on for every listed index
				// and off for every other index from 3 to 17.
				Assert.True(md.Contains(i) == Get(gate, "MD").activeSelf, type.Name + " MD on " + i);
				// SendMessage calls Btn_Play by name, which works for all three gate types without
				// a cast.
				gate.SendMessage("Btn_Play");
				Assert.True(spawn.Contains(i) == gate.GetComponent<EnemySpawner>().enabled, type.Name + " spawner on " + i);
				Assert.False(Get(gate, "MD").activeSelf || !Get(gate, "hero").activeSelf);
				// Only lvlStart leaves the level timer and the map controller off after Play; both
				// other gates turn both on.
				bool timed = type != typeof(lvlStart);
				Assert.Equal((timed, timed), (gate.GetComponent<TimeController>().enabled, Get(gate, "map").GetComponentInChildren<MapCanvasController>().enabled));
				if (type == typeof(lvlStart))
				{
					// For lvlStart, newposition and enemy1 are both expected on only for indices
					// 8, 14 and 17, and the car marker is expected active only on index 3.
					Assert.True(new[] { 8, 14, 17 }.Contains(i) == (Get(gate, "newposition").activeSelf && Get(gate, "enemy1").activeSelf), "newposition on " + i);
					Assert.True((i == 3) == Get(gate, "car1").GetComponent<MapMarker>().isActive, "car marker on " + i);
				}
			}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_FirstLevelIntroEndsOnTheMissionDialog()
	{
		Host.Load(3);
		lvlStart gate = null;
		Build(() =>
		{
			gate = Script<lvlStart>(Obj("level"), typeof(CharterScript));
			gate.map = Map();
			gate.MD.SetActive(false); gate.carcontrols.SetActive(false);
		});
		// The enemy1 CharterScript is still enabled at 6.4 s and disabled by 6.6 s. After 2 more
		// seconds enemy2 and the car camera are gone, and MD and the car controls are up.
		Host.Run(6.4f);
		Assert.True(gate.enemy1.GetComponent<CharterScript>().enabled);
		Host.Run(0.2f);
		Assert.False(gate.enemy1.GetComponent<CharterScript>().enabled);
		Assert.True(gate.enemy2.activeSelf && gate.carcamera.activeSelf);
		Assert.False(gate.MD.activeSelf);
		Host.Run(2f);
		Assert.False(gate.enemy2.activeSelf || gate.carcamera.activeSelf);
		Assert.True(gate.MD.activeSelf && gate.carcontrols.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_LevelStartShowsMissionThreeSecondsThenArmsPauseAndTimer()
	{
		Host.Load(6);
		LevelStart start = null; BoxCollider pause = null; TimeController timer = null;
		Build(() =>
		{
			GameDialogs d = Dialogs();
			timer = Add<TimeController>(d.gameObject);
			timer.enabled = false; timer.timeTM = Label();
			// The pause collider starts disabled, so its enabling at the 3 s mark is visible.
			pause = Add<BoxCollider>(Obj("PauseBtn", null, "pause"));
			pause.enabled = false;
			start = Script<LevelStart>(Obj("start"));
			start.cam = d.GetComponent<Camera>();
			start.MD.SetActive(false);
		});
		// The 2.9 s and 3.1 s checks bracket the switch: until then MD is up and pause and timer
		// are off; after it, the reverse holds.
		Host.Run(2.9f);
		Assert.True(start.MD.activeSelf);
		Assert.False(pause.enabled || timer.enabled);
		Host.Run(0.2f);
		Assert.False(start.MD.activeSelf);
		Assert.True(pause.enabled && timer.enabled);
		Host.Step(2);
		// Two steps after the timer is armed, the display must read this exact string for index 6.
		Assert.Equal("349:350", timer.timeTM.text);
		Assert.Empty(Host.Errors);
	}

	// ---- intro cutscenes and the pizza mission ----

	[Fact]
	public void LevelFlow_StreetFightIntrosPlayTheirStepsThenShowTheMission()
	{
		// Each row gives the intro type, its length in seconds, the victim field, and the clip the
		// victim should play; when the clip is null, the victim's CharterScript is expected to be
		// disabled instead. The actors listed are all hidden once MD shows.
		foreach (var (type, seconds, victim, clip, actors) in new (Type, float, string, string, string[])[] {
			(typeof(gameplay2), 8f, "gard", "death2", new[] { "G1", "G2", "girl", "gard" }),
			(typeof(gameplay3), 5f, "jeep", null, new[] { "G1", "gard" }),
			(typeof(gameplay4), 7f, "boy", "death", new[] { "G1", "G2", "girl", "boy" }),
			(typeof(gamePlay5), 8.3f, "boy", "death", new[] { "G1", "G2", "man", "boy" }) })
		{
			Host.Load(4);
			MonoBehaviour intro = null;
			Build(() =>
			{
				intro = Script(Obj("intro"), type, Actor);
				Get(intro, "MD").SetActive(false);
				Add<CamRig>(Get(intro, "cam"));
			});
			var rig = Get(intro, "cam").GetComponent<CamRig>();
			// The run stops 0.1 s before the intro's length and then adds 0.3 s. For gameplay2
			// that means checks at 7.9 s and 8.2 s, so the switch to MD and the second camera call
			// SetTar must fall between them.
			Host.Run(seconds - 0.1f);
			Assert.False(Get(intro, "MD").activeSelf, type.Name);
			// CamRig records the messages it receives in order, so this checks that SetTar2 is the
			// only call made before the mission appears.
			Assert.Equal(new[] { "SetTar2" }, rig.Got);
			Assert.True(Get(intro, "G1").GetComponent<CharterScript>().enabled, type.Name);
			if (clip != null) Assert.Equal(clip, Get(intro, victim).GetComponent<Animation>().CurrentClip);
			else Assert.False(Get(intro, victim).GetComponent<CharterScript>().enabled);
			Host.Run(0.3f);
			Assert.True(Get(intro, "MD").activeSelf, type.Name);
			Assert.Equal(new[] { "SetTar2", "SetTar" }, rig.Got);
			Assert.All(actors, a => Assert.False(Get(intro, a).activeSelf, type.Name + " " + a));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_CameraFlyInIntroHandsTheHeroTheControls()
	{
		levlstart intro = null; CamRig rig = null;
		Build(() =>
		{
			intro = Script<levlstart>(Obj("intro"), typeof(Animation));
			Add<rotationCam>(intro.cameraCube);
			Add<chartercam>(intro.cameraCube).enabled = false;
			Add<RadarSystem>(intro.hero).enabled = false;
			rig = Add<CamRig>(intro.mainCamera2);
			// cameracube2 is placed 50 units along z, so the cube's z position shows how far the
			// fly-in has moved.
			intro.cameracube2.transform.position = new Vector3(0, 0, 50);
			foreach (GameObject g in new[] { intro.hero, intro.joystick, intro.punchbtn, intro.kickbtn, intro.Enemy1 }) g.SetActive(false);
		});
		// At 5.2 s Gangster1 plays attack2 and the camera has switched from rotationCam to
		// chartercam; by 15.3 s in total the hero is active and the cube sits between z 45 and
		// 49.9.
		Host.Run(5.2f);
		Assert.Equal("attack2", intro.Gangster1.GetComponent<Animation>().CurrentClip);
		Assert.True(intro.cameraCube.GetComponent<chartercam>().enabled);
		Assert.False(intro.cameraCube.GetComponent<rotationCam>().enabled);
		Host.Run(10.1f);
		Assert.True(intro.hero.activeSelf);
		Assert.InRange(intro.cameraCube.transform.position.z, 45f, 49.9f);
		// After 30.3 s in total, the cube and the clone are back at the origin, f_herostart has
		// reached the camera once, and the hero controls and radar are on while the intro
		// characters are off.
		Host.Run(15f);
		Assert.Equal(Vector3.zero, intro.cameraCube.transform.position);
		Assert.Equal(Vector3.zero, intro.clone.transform.position);
		Assert.Equal(new[] { "f_herostart" }, rig.Got);
		Assert.True(intro.hero.GetComponent<RadarSystem>().enabled);
		Assert.All(new[] { intro.joystick, intro.punchbtn, intro.kickbtn, intro.Enemy1 }, g => Assert.True(g.activeSelf));
		Assert.All(new[] { intro.Gangster1, intro.InnocentMurga, intro.innocentmurga2, intro.fake5, intro.fake6 }, g => Assert.False(g.activeSelf));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_SecondFlyInSkipsTheFirstEnemyOnItsIndices()
	{
		// Enemy1 is expected to stay hidden after the intro on indices 7, 12 and 17 and to appear
		// on index 8.
		foreach (var (index, enemy) in new[] { (7, false), (12, false), (17, false), (8, true) })
		{
			Host.Load(index);
			lvlStartlvl2 intro = null; CamRig rig = null;
			Build(() =>
			{
				intro = Script<lvlStartlvl2>(Obj("intro"));
				intro.time = 2;
				Add<rotationCam>(intro.cameraCube);
				Add<RadarSystem>(intro.hero).enabled = false;
				rig = Add<CamRig>(intro.mainCamera2);
				intro.cameracube2.transform.position = new Vector3(0, 0, 50);
				foreach (GameObject g in new[] { intro.hero, intro.joystick, intro.Enemy1 }) g.SetActive(false);
			});
			// With time set to 2, four steps already show the hero and move the cube to just under
			// z 50; 2.1 s more complete the hand-over.
			Host.Step(4);
			Assert.True(intro.hero.activeSelf);
			Assert.False(intro.cameraCube.GetComponent<rotationCam>().enabled);
			Assert.InRange(intro.cameraCube.transform.position.z, 49f, 49.9f);
			Host.Run(2.1f);
			Assert.Equal(new[] { "f_herostart" }, rig.Got);
			Assert.True(intro.joystick.activeSelf && intro.hero.GetComponent<RadarSystem>().enabled);
			Assert.False(intro.Gangster1.activeSelf);
			Assert.True(enemy == intro.Enemy1.activeSelf, "Enemy1 on " + index);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_PizzaBoysHandOverAfterTheirWalk()
	{
		pizaboywalk walk = null; pizzaboy1 boy = null; CamRig rig = null; GameObject controls = null;
		Build(() =>
		{
			rig = Add<CamRig>(Obj("Main Camera", null, "MainCamera"));
			walk = Script<pizaboywalk>(Obj("walker"));
			controls = walk.gamecontrols;
			controls.SetActive(false);
			boy = Script<pizzaboy1>(Obj("boy"), typeof(Animation));
			boy.pizza.SetActive(false);
		});
		// At 10.8 s the pizza boy has dropped the box and shows the pizza in idlebaba; by 21.6 s
		// the boy object is destroyed while the walker still exists and the controls are still
		// off.
		Host.Run(10.8f);
		Assert.False(boy.pizzaboyBox.activeSelf);
		Assert.True(boy.pizza.activeSelf);
		Assert.Equal("idlebaba", boy.animationBaba.GetComponent<Animation>().CurrentClip);
		Host.Run(10.8f);
		// Unity's overloaded equality makes a destroyed object compare equal to null, which is how
		// these asserts see objects removed by the scripts.
		Assert.True(boy == null);
		Assert.False(walk == null || controls.activeSelf);
		// By 30.1 s the walker is destroyed and the game controls are back on, with SetTar2 as the
		// only camera call.
		Host.Run(8.5f);
		Assert.True(walk == null && controls.activeSelf);
		Assert.Equal(new[] { "SetTar2" }, rig.Got);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_PizzaDeliveryAtTheDestinationEndsInSuccess()
	{
		Host.Load(5);
		PlayerPrefs.SetInt("LevelOpen", 1);
		gameplay game = null; GameDialogs d = null; CamRig rig = null; Move move = null;
		Build(() =>
		{
			d = Dialogs();
			game = Script<gameplay>(Obj("pizzacar"), typeof(Animation));
			Add<BoxCollider>(game.gameObject);
			game.MainCameraa = d.gameObject;
			rig = Add<CamRig>(game.Pcam);
			move = Add<Move>(game.Player);
			// At speed 2, the 5.4 s walk toward finalD at z 100 gives about 2 × 5.4 = 10.8, which
			// is why the check allows z 10.5 to 11.
			move.speed = 2; move.target = move.Target = game.finalD.transform;
			game.finalD.tag = "finaldesti";
			Add<MapMarker>(game.finalD);
			Add<BoxCollider>(game.finalD).isTrigger = true;
			game.finalD.transform.position = new Vector3(0, 0, 100);
			foreach (GameObject g in new[] { game.MD, game.dumyplayer, game.dumypiza, game.carcam, game.piza2 }) g.SetActive(false);
		});
		Host.Run(5.4f);
		Assert.Equal(new[] { "SetTar2" }, rig.Got);
		Assert.Equal("boxwalk", game.Player.GetComponent<Animation>().CurrentClip);
		Assert.InRange(game.Player.transform.position.z, 10.5f, 11f);
		Assert.False(game.MD.activeSelf);
		// Between 5.4 s and 5.6 s the walk ends: MD and the dummy props and car camera appear,
		// while Player, its camera and Move are switched off.
		Host.Run(0.2f);
		Assert.True(game.MD.activeSelf && game.dumyplayer.activeSelf && game.dumypiza.activeSelf && game.carcam.activeSelf);
		Assert.False(game.Player.activeSelf || game.Pcam.activeSelf || move.enabled);

		// Moving the car onto the tagged trigger fires the delivery on the next step.
		game.transform.position = game.finalD.transform.position;
		Host.Step();
		Assert.False(game.piza1.activeSelf || game.joy.activeSelf || game.finalD.activeSelf);
		Assert.True(game.piza2.activeSelf);
		Assert.Equal("boxidle", game.person.GetComponent<Animation>().CurrentClip);
		Assert.False(game.finalD.GetComponent<MapMarker>().isActive);
		// The success panel is checked at 2.9 s, when it should still be hidden, and again 0.2 s
		// later. LevelOpen then rises from 1 to 4 on index 5.
		ShowsAfter(d.success, 2.9f, 0.2f);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Empty(Host.Errors);
	}

	// ---- hero health ----

	static herohealth Hero()
	{
		GameDialogs d = Dialogs();
		var h = Script<herohealth>(d.gameObject);
		// herohealth reads an Image from its healthbar object, so one is added here.
		Add<Image>(h.healthbar);
		h.killmessage = Add<TextMesh>(Obj("killmessage"));
		h.killmessage.gameObject.SetActive(false);
		return h;
	}

	[Fact]
	public void LevelFlow_HealthBarFollowsLifeAndBelowZeroFailsTheLevel()
	{
		// Both life statics start at 1, so only lifecount can trigger a failure in this test.
		CitizensController.citizenslife = 1; TrafficController.trafficlife = 1;
		herohealth h = null;
		Build(() => h = Hero());
		GameDialogs d = h.GetComponent<GameDialogs>();
		var bar = h.healthbar.GetComponent<Image>();
		Host.Step();
		h.lifecount = 0.4f;
		Host.Step();
		Assert.Equal(0.4f, bar.fillAmount);
		// A lifecount of exactly 0 empties the bar but does not end the level; only a value below
		// zero, such as -0.1, sets lifeEnd.
		h.lifecount = 0;
		Host.Step(2);
		Assert.Equal(0f, bar.fillAmount);
		Assert.False(herohealth.lifeEnd);
		Assert.True(h.buttons.activeSelf);

		h.lifecount = -0.1f;
		Host.Step();
		Assert.True(herohealth.lifeEnd);
		Assert.False(h.buttons.activeSelf || h.joystick.activeSelf);
		Host.Step(2);
		Assert.False(h.pausebtn.activeSelf || h.carcontrols.activeSelf);
		// The failed dialog and the time stop come between 2.8 s and 3.1 s after the failure, and
		// the kill message stays hidden on this path.
		Host.Run(2.8f);
		Assert.False(d.failed.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.3f);
		Assert.True(d.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(h.killmessage.gameObject.activeSelf);
		Assert.Equal(0, Running(h));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_ShootingCitizensOrTrafficFailsWithItsMessage()
	{
		// Setting either life static to 0 fails the level with its own message; in both cases
		// lifeEnd stays false, because lifecount is untouched.
		foreach (var (citizens, traffic, message) in new[] { (0, 1, "You Shot on Citizen !"), (1, 0, "You Shot on Traffic !") })
		{
			Host.Load(4);
			CitizensController.citizenslife = 1; TrafficController.trafficlife = 1;
			herohealth h = null;
			Build(() => h = Hero());
			Host.Step();
			CitizensController.citizenslife = citizens; TrafficController.trafficlife = traffic;
			Host.Step(2);
			Assert.All(new[] { h.buttons, h.joystick, h.pausebtn, h.carcontrols }, g => Assert.False(g.activeSelf));
			Assert.False(herohealth.lifeEnd);
			Host.Run(3.1f);
			Assert.True(h.killmessage.gameObject.activeSelf);
			Assert.Equal(message, h.killmessage.text);
			Assert.True(h.GetComponent<GameDialogs>().failed.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0, Running(h));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_HealthPiecesTurnEveryFifteenPointsAndFailAt105()
	{
		// Pieces follow whole multiples of 15: 14 gives 0, 45 gives 3, 104 gives 6, and 105 gives
		// 7, which is also the count at which the level fails.
		foreach (var (count, pieces) in new[] { (14, 0), (15, 1), (45, 3), (90, 6), (104, 6), (105, 7) })
		{
			Host.Load(4);
			HealthController hc = null; GameDialogs d = null;
			// Materials are compared by reference, so the renderers must hold this exact instance
			// to count as hurt.
			var hurt = new Material("hurt");
			Build(() =>
			{
				d = Dialogs();
				hc = Script<HealthController>(d.gameObject, typeof(MeshRenderer), typeof(Animation));
				hc.theNewMaterial = hurt;
			});
			Host.Step();
			HealthController.lifecounter = count;
			Host.Step();
			GameObject[] lives = { hc.life1, hc.life2, hc.life3, hc.life4, hc.life5, hc.life6, hc.life7 };
			// Checking TakeWhile against Count requires the hurt pieces to form an unbroken prefix
			// from life1 onward, not just the right number.
			Assert.Equal(pieces, lives.TakeWhile(l => l.GetComponent<Renderer>().material == hurt).Count());
			Assert.Equal(pieces, lives.Count(l => l.GetComponent<Renderer>().material == hurt));
			bool end = count >= 105;
			Assert.Equal(!end, hc.buttons.activeSelf && hc.joystick.activeSelf);
			Host.Run(2.1f);
			Assert.False(d.failed.activeSelf);
			Host.Run(0.2f);
			Assert.Equal(end, d.failed.activeSelf);
			// When no clip has been played, CurrentClip stays null, so a death clip appears only
			// on the failing row.
			Assert.Equal(end ? "death" : null, hc.superman.GetComponent<Animation>().CurrentClip);
			Assert.Equal(end ? 0f : 1f, Time.timeScale);
			Assert.Equal(0, Running(hc));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_Bar2DrainsWhileHitAndFailsAtZero()
	{
		bar2 bar = null; GameDialogs d = null;
		Build(() => { d = Dialogs(); bar = Add<bar2>(Obj("bar")); });
		// Each hit flag is consumed by the step that handles it. The expected scale values show it
		// dropping while the flag is set and holding still once the flag is cleared.
		bar2.playerHealth = true;
		Host.Step();
		Assert.False(bar2.playerHealth);
		Assert.Equal(0.73191f, bar.transform.localScale.x, 5);
		bar2.playerHealth = true;
		Host.Step(10);
		Assert.Equal(0.72891f, bar.transform.localScale.x, 5);
		bar2.playerHealth = false;
		Host.Step(10);
		Assert.Equal(0.72891f, bar.transform.localScale.x, 5);

		// With a near-zero width, two hit steps drop the scale past zero, and the failed dialog
		// follows within 0.15 s.
		bar.transform.localScale = new Vector3(0.0005f, 1, 1);
		bar2.playerHealth = true;
		Host.Step(2);
		Assert.False(bar2.playerHealth);
		Assert.False(d.failed.activeSelf);
		Host.Run(0.15f);
		Assert.True(d.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, Running(bar));
		Assert.Empty(Host.Errors);
	}

	// ---- level timers ----

	[Fact]
	public void LevelFlow_LevelTimerCountsAndTimesUpOnItsIndices()
	{
		// Each row gives an index, whether the display counts down within 0.5 s, and whether a
		// negative time shows times up. Times up appears on 5 and 6 but not on 4 or 7.
		foreach (var (index, counts, timesUp) in new[] { (4, true, false), (5, false, true), (6, true, true), (7, false, false) })
		{
			Host.Load(index);
			// These statics are dirtied before Build so the first half-second can show that the
			// timer resets them to 0 and false.
			TimeController.isGamePaused = true; TimeController.vehicletaken = 3;
			GameDialogs d = null; TimeController timer = null;
			Build(() => { d = Dialogs(); timer = Add<TimeController>(d.gameObject); timer.timeTM = Label(); });
			Host.Run(0.5f);
			// If the limit were 150 and counting, shown would be 149 and the text "149:150"; index
			// 4 displays the bare number only.
			int limit = TimeController.timeToCompleteLevels[index], shown = counts ? limit - 1 : limit;
			Assert.Equal((0, false), (TimeController.vehicletaken, TimeController.isGamePaused));
			Assert.Equal(index == 4 ? "" + shown : shown + ":" + limit, timer.timeTM.text);
			// While the game is paused, the remaining time must not change over half a second.
			TimeController.isGamePaused = true;
			float held = TimeController.timeToCompleteLevel;
			Host.Run(0.5f);
			Assert.Equal(held, TimeController.timeToCompleteLevel);

			TimeController.isGamePaused = false;
			// The value stays at -0.01 after a step, so the timer does not clamp or keep counting
			// once the time is below zero.
			TimeController.timeToCompleteLevel = -0.01f;
			Host.Step();
			Assert.Equal(-0.01f, TimeController.timeToCompleteLevel);
			Assert.True(timesUp == d.timesup.activeSelf, "times up on " + index);
			Assert.Equal(timesUp ? 0f : 1f, Time.timeScale);
			// Once hidden by hand, the times-up panel is not raised again on the next step, so it
			// fires a single time.
			d.timesup.SetActive(false);
			Host.Step();
			Assert.False(d.timesup.activeSelf);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_SecondsCountdownEndsInTimesUp()
	{
		timedown clock = null; GameDialogs d = null;
		Build(() =>
		{
			d = Dialogs();
			clock = Script<timedown>(Obj("clock"));
			clock.MainCameraa = d.gameObject; clock.countdownText = Label(); clock.timeLeft = 2;
		});
		Host.Run(0.5f);
		// The countdown text has a leading space, and after 2.5 s it reads " 0" with times up not
		// yet shown.
		Assert.Equal(" 2", clock.countdownText.text);
		Host.Run(1f);
		Assert.Equal(" 1", clock.countdownText.text);
		Host.Run(1f);
		Assert.Equal(" 0", clock.countdownText.text);
		Assert.False(clock.text.activeSelf || d.timesup.activeSelf);
		// Times up appears within 1.1 s of reaching zero; timeLeft ends at 0, and Running still
		// reports one entry for the clock.
		Host.Run(1.1f);
		Assert.True(d.timesup.activeSelf);
		Assert.Equal(0, clock.timeLeft);
		Assert.Equal(1, Running(clock));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_BombTimerJudgesTheDistanceAtZero()
	{
		// With Bcube 10 units away the bomb fails the level, and at 20 units it succeeds, so the
		// threshold lies between the two.
		foreach (var (distance, fails) in new[] { (10f, true), (20f, false) })
		{
			Host.Load(8);
			timedown1 bomb = null; GameDialogs d = null;
			Build(() =>
			{
				d = Dialogs();
				bomb = Script<timedown1>(Obj("bomb timer"), typeof(AudioSource), typeof(Animator));
				bomb.countdownText = Label(); bomb.timeLeft = 1;
				Controls(bomb.Ccontrol);
				bomb.Bcube.transform.position = new Vector3(distance, 0, 0);
				foreach (GameObject g in new[] { bomb.bombcube, bomb.carcam, bomb.FMsg, bomb.f1, bomb.f2, bomb.f3, bomb.f4, bomb.f5 }) g.SetActive(false);
			});
			// After 1.1 s the timer has read the distance, swapped the play view for the bomb
			// view, and left only c4 of the car controls enabled.
			Host.Run(1.1f);
			Assert.Equal(distance, bomb.distancebomb);
			Assert.All(new[] { bomb.bomb, bomb.pcam, bomb.btn, bomb.joy, bomb.phealth, bomb.map, bomb.text }, g => Assert.False(g.activeSelf));
			Assert.All(new[] { bomb.bombcube, bomb.carcam, bomb.f1, bomb.f2, bomb.f3, bomb.f4, bomb.f5 }, g => Assert.True(g.activeSelf));
			Assert.Equal(new[] { false, false, false, false, true, false }, bomb.Ccontrol.GetComponentsInChildren<Image>().Select(i => i.enabled));
			Assert.Equal(fails, bomb.FMsg.activeSelf);
			Assert.Equal(fails ? "death" : "", bomb.player.GetComponent<Animator>().CurrentState);
			// The end dialog is still hidden at 2.9 s and shown by 4.2 s, with time stopped either
			// way.
			Host.Run(1.8f);
			Assert.False(d.failed.activeSelf || d.success.activeSelf);
			Host.Run(1.3f);
			Assert.Equal((fails, !fails), (d.failed.activeSelf, d.success.activeSelf));
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0, Running(bomb));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_RescueTimerAtZeroShowsTheLossThenTimesUp()
	{
		timedown2 rescue = null; GameDialogs d = null;
		Build(() =>
		{
			d = Dialogs();
			rescue = Script<timedown2>(Obj("rescue timer"), typeof(AudioSource), typeof(Animation));
			rescue.MainCameraa = d.gameObject; rescue.countdownText = Label(); rescue.timeLeft = 1;
			Controls(rescue.Ccontrol);
			Add<MapMarker>(rescue.desti);
			rescue.g4.SetActive(false); rescue.vediocam.SetActive(false);
			rescue.girl.GetComponent<AudioSource>().enabled = false;
		});
		// At 0.9 s the play camera and destination are still up; by 1.1 s the loss scene runs,
		// with the girl playing death and her audio enabled, while times up waits another 3.1 s.
		Host.Run(0.9f);
		Assert.True(rescue.pcam.activeSelf && rescue.desti.activeSelf);
		Host.Run(0.2f);
		Assert.All(new[] { rescue.pcam, rescue.btn, rescue.joy, rescue.phealth, rescue.map, rescue.text, rescue.desti, rescue.gun }, g => Assert.False(g.activeSelf));
		Assert.Equal(new[] { false, false, false, false, true, false }, rescue.Ccontrol.GetComponentsInChildren<Image>().Select(i => i.enabled));
		Assert.False(rescue.desti.GetComponent<MapMarker>().isActive);
		Assert.True(rescue.g4.activeSelf && rescue.vediocam.activeSelf && rescue.girl.GetComponent<AudioSource>().enabled);
		Assert.Equal("death", rescue.girl.GetComponent<Animation>().CurrentClip);
		Assert.False(d.timesup.activeSelf);
		Host.Run(3.1f);
		Assert.True(d.timesup.activeSelf);
		Assert.Equal(1, Running(rescue));
		Assert.Empty(Host.Errors);
	}

	// ---- end and pause dialogs ----

	[Fact]
	public void LevelFlow_SuccessDialogPausesTheLevelAndSavesProgress()
	{
		Host.Load(5);
		// Starting from 3, the success dialog on index 5 raises LevelOpen to 4, pauses the level
		// timer, mutes audio, and shows a single interstitial ad.
		PlayerPrefs.SetInt("LevelOpen", 3);
		TimeController.isGamePaused = false;
		GameDialogs d = null;
		Build(() => d = Dialogs());
		Host.Step();
		d.Dia_Success();
		Assert.True(d.success.activeSelf && d.allBG.activeSelf);
		Assert.All(new[] { d.kickbtn, d.punchbtn, d.gearpad, d.siren }, g => Assert.False(g.activeSelf));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(TimeController.isGamePaused);
		Assert.Single(InterstitialAd.ShownAds);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_EndDialogsShowTheirOwnPanelAndProgressNeverDrops()
	{
		// LevelOpen values of 6 and 4 both survive a success on index 5, and failed or times up
		// leave 1 at 1, so the saved value is never lowered.
		foreach (var (dialog, saved, after) in new[] { ("Dia_Success", 6, 6), ("Dia_Success", 4, 4), ("Dia_Failed", 1, 1), ("Dia_TimesUp", 1, 1) })
		{
			Host.Load(5);
			PlayerPrefs.SetInt("LevelOpen", saved);
			GameDialogs d = null;
			Build(() => d = Dialogs());
			Host.Step();
			d.SendMessage(dialog);
			// Exactly one of the four panels may be active, and it must be the one matching the
			// called dialog.
			var shown = new[] { d.success, d.failed, d.timesup, d.paused }.Where(p => p.activeSelf).Select(p => p.name);
			Assert.Equal(new[] { dialog == "Dia_Success" ? "success" : dialog == "Dia_Failed" ? "failed" : "timesup" }, shown);
			Assert.True(d.allBG.activeSelf && !d.gearpad.activeSelf);
			Assert.Equal(after, PlayerPrefs.GetInt("LevelOpen"));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_PauseHidesTheMarkedCarButtonsAndResumeBringsThemBack()
	{
		// The hide flags are mixed true and false across the four carenter classes, so pause and
		// resume are checked for both states of each flag.
		carenter4.Hide = true; carenter4.EHide = false;
		carenter2.WHide = false; carenter2.WEHide = true;
		carenter1.YHide = true; carenter1.YEHide = false;
		carenter3.RHide = false; carenter3.REHide = false;
		GameDialogs d = null;
		Build(() => d = Dialogs());
		Host.Step();
		d.Dia_Paused(true);
		Assert.True(d.paused.activeSelf && d.allBG.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(TimeController.isGamePaused);
		Assert.False(d.aim.activeSelf);
		Assert.Contains(ChartboostSDK.Chartboost.Calls, c => c.StartsWith("show"));
		Assert.All(new[] { d.Bbtn, d.Wbtn2, d.Ybtn, d.P1btn, d.P2btn, d.K1btn, d.K2btn }, g => Assert.False(g.activeSelf));
		Assert.All(new[] { d.Bbtn2, d.Wbtn, d.Ybtn2, d.Rbtn, d.Rbtn2 }, g => Assert.True(g.activeSelf));
		// One second passes under timeScale 0 before resume, so Btn_Resume must still work while
		// time is stopped.
		Host.Run(1f);

		d.Btn_Resume();
		Assert.False(d.paused.activeSelf || d.allBG.activeSelf);
		Assert.Equal((1f, 1f, false), (Time.timeScale, AudioListener.volume, TimeController.isGamePaused));
		Assert.True(d.aim.activeSelf && d.kickbtn.activeSelf);
		Assert.All(new[] { d.Bbtn, d.Wbtn2, d.Ybtn }, g => Assert.True(g.activeSelf));
		Assert.All(new[] { d.Bbtn2, d.Wbtn, d.Ybtn2, d.Rbtn, d.Rbtn2 }, g => Assert.False(g.activeSelf));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_RestartNextAndMainLoadTheSameTheNextAndTheFirstScene()
	{
		// The callback counts every load of scene 5, including the Host.Load(5) at the top of each
		// loop, so the count is read after that load.
		int level5Loads = 0;
		Host.Scene(0, "StartMenu");
		Host.Scene(5, "level3", () => level5Loads++);
		Host.Scene(6, "level4");
		foreach (var (button, scene) in new[] { ("Btn_Restart", 5), ("Btn_Next", 6), ("Btn_Main", 0) })
		{
			Host.Load(5);
			int loads = level5Loads;
			carenter2.die = carenter4.die2 = carenter3.die3 = carenter1.die4 = true;
			TimeController.vehicletaken = 2;
			GameDialogs d = null;
			Build(() => d = Dialogs());
			Host.Step();
			// Volume is zeroed before the click so the test can show that every button restores it
			// to 1.
			AudioListener.volume = 0;
			d.SendMessage(button);
			bool restart = button == "Btn_Restart";
			Assert.Equal(restart, d.loading.activeSelf && !d.joystickcontrols.activeSelf);
			// Restart and Next reset all four die flags and vehicletaken, while Main leaves them
			// set; only Restart shows the loading panel and hides the joystick controls.
			Assert.Equal(button != "Btn_Main", !(carenter2.die || carenter4.die2 || carenter3.die3 || carenter1.die4) && TimeController.vehicletaken == 0);
			Host.Step();
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(restart ? loads + 1 : loads, level5Loads);
			Assert.Equal(1f, AudioListener.volume);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_EscapeTogglesThePauseCanvasAndTime()
	{
		PauseManager pm = null; Canvas canvas = null;
		Build(() =>
		{
			GameObject g = Obj("PauseCanvas");
			canvas = Add<Canvas>(g);
			pm = Add<PauseManager>(g);
			pm.paused = new AudioMixerSnapshot(); pm.unpaused = new AudioMixerSnapshot();
		});
		Host.Step();
		// The first Escape hides the canvas, stops time and switches to the paused snapshot, and
		// the second Escape reverses all three.
		Host.Key(KeyCode.Escape);
		Assert.False(canvas.enabled);
		Assert.Equal(0f, Time.timeScale);
		Assert.Same(pm.paused, AudioMixerSnapshot.Current);
		Host.Key(KeyCode.Escape);
		Assert.True(canvas.enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Same(pm.unpaused, AudioMixerSnapshot.Current);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFlow_ExitButtonAndGuiButtonLoadStartMenu()
	{
		Host.Scene(0, "StartMenu");
		Host.Load(5);
		EasyButton button = null;
		Build(() => { Add<ExitButton>(Obj("exit")); button = Add<EasyButton>(Obj("Exit_Button")); });
		Host.Step();
		// Releasing the button named Exit_Button with an ExitButton in the scene loads scene 0 on
		// the next step.
		button.Release();
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);

		Host.Load(5);
		Build(() => Add<GuiLayer>(Obj("gui")));
		Host.Step();
		Assert.Contains("Main menu", GUI.Drawn);
		// The click point has to land on the "Main menu" button drawn by GuiLayer for scene 0 to
		// load.
		Host.Click(new Vector2(400, 27));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}
}
