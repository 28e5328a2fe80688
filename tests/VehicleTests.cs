// Entering, driving and leaving cars, the car and tank missions, the helicopter and
// the vehicles' destination triggers, each run from its own start on a small scene.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests for the vehicle scripts. Each fact builds a small scene through Build, advances the host
/// clock, and then asserts several things: which named objects are on, where the player sits, which
/// static counters and flags hold, and which messages the camera rig received. VehicleTest keeps a
/// name-to-object table that O fills on first use, so every script field of one name, and every
/// assertion by that name, reaches the same object. Fresh clears that table along with the engine,
/// so table-driven cases call it before building. Scene supplies the camera, rig, car controls and
/// minimap, and the three fixtures add cars, missions and helicopters on top. Each case ends by
/// asserting that the host logged no errors.
/// </summary>
public abstract class VehicleTest : SceneTest
{
	/// <summary>
	/// Only Fresh clears this table, and it does so right after Host.Reset, so a new case never
	/// starts with names pointing at objects built for the previous one.
	/// </summary>
	readonly Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();
	/// <summary>
	/// Set by Scene. Tests compare its Got list with the exact messages a script sent, such as a
	/// single SetTar3 on a crash.
	/// </summary>
	protected CamRig rig;

	/// <summary>The object the scripts' GameObject fields of this name point at, made on first use.</summary>
	protected GameObject O(string name) => objs.TryGetValue(name, out GameObject g) ? g : objs[name] = Obj(name);
	/// <summary>
	/// Makes alias resolve to the object called name, creating it if needed. It must run before
	/// Script fills fields; otherwise O would already have made a separate object for the alias.
	/// </summary>
	protected void Same(string alias, string name) => objs[alias] = O(name);

	/// <summary>A new empty engine for the next case of a table, with the given scene index loaded.</summary>
	protected void Fresh(int level = 0)
	{
		// The engine is reset first and the table second, so the lookups made after this point all
		// create objects in the new engine.
		Host.Reset();
		objs.Clear();
		// Index 0 loads nothing, so cases that call Fresh() with no argument run in the reset
		// engine's default scene.
		if (level > 0) Host.Load(level);
	}

	/// <summary>The MainCamera ("maincam") with GameDialogs, the rig tagged maincamera2 ("mainCamera2"),
	/// the car controls Ccontrol (six Images, off) and the minimap "map" (four Images, on).</summary>
	protected GameDialogs Scene()
	{
		// Passing O means the panels that GameDialogs fields name, such as failed and success, are
		// stored under those names, so later O("failed") lookups reach the real panel.
		GameDialogs d = Dialogs(O);
		// Scripts refer to the camera by either name, so both entries point at the camera Dialogs
		// built instead of making two new objects.
		objs["maincam"] = objs["MainCameraa"] = d.gameObject;
		// Every message a script sends to the rig lands in rig.Got, in order. Build defers Awake
		// until everything is made, so setting the tag after adding the component is seen by the
		// scripts.
		rig = Add<CamRig>(O("mainCamera2"));
		O("mainCamera2").tag = "maincamera2";
		// Images reads these six back in this order. For example, after a crash the fifth (index
		// 4) is the only one expected on, and while driving it is the only one expected off.
		for (int i = 0; i < 6; i++) Add<Image>(Obj("ctl" + i, O("Ccontrol"))).enabled = false;
		// The tree is canvas > mask > camera and arrow, plus frame under canvas. Four of the five
		// get an Image, so MapShown stays true until all four are switched off.
		GameObject a = Obj("canvas", O("map")), b = Obj("mask", a);
		Obj("camera", b);
		foreach (GameObject g in new[] { a, b, Obj("arrow", b), Obj("frame", a) }) Add<Image>(g);
		return d;
	}

	/// <summary>Children named btnN under the object, each on only when listed.</summary>
	protected GameObject Buttons(string name, int count, params int[] on)
	{
		GameObject p = O(name);
		p.tag = name;
		// For example, Buttons("mybtns", 19, 9) makes btn0 to btn18 with only btn9 on. Children
		// reads the states back by the same index.
		for (int i = 0; i < count; i++) Obj("btn" + i, p).SetActive(on.Contains(i));
		return p;
	}

	/// <summary>
	/// Throws unless the object has a Button, so only objects wired through OnClick can be pressed.
	/// </summary>
	protected static void Press(GameObject button) => button.GetComponent<Button>().onClick.Invoke();
	/// <summary>
	/// Binds the named method of the script, looked up by name when the scene is built, as the
	/// click listener. CreateDelegate throws if no method of that name fits UnityAction, so a wrong
	/// name fails during Build rather than at the press.
	/// </summary>
	protected static void OnClick(GameObject button, MonoBehaviour script, string method) =>
		Add<Button>(button).onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), script, method));

	/// <summary>
	/// Goes through O, so switching off a name not used yet creates it already off. Scripts whose
	/// fields carry that name then see an inactive object.
	/// </summary>
	protected void Off(params string[] names) { foreach (string n in names) O(n).SetActive(false); }
	protected void Is(bool active, string because, params string[] names)
	{
		// Stops at the first mismatch. The message carries the case name because table-driven
		// facts run many cases in one test.
		foreach (string n in names) Assert.True(O(n).activeSelf == active, because + ": " + n + " should be " + (active ? "on" : "off"));
	}
	/// <summary>
	/// Reads activeSelf, so a child counts as on even while its parent is off.
	/// </summary>
	protected bool[] Children(string name) => Enumerable.Range(0, O(name).transform.childCount).Select(i => O(name).transform.GetChild(i).gameObject.activeSelf).ToArray();
	/// <summary>
	/// Assumes the six-child layout Scene builds under Ccontrol.
	/// </summary>
	protected bool[] Images() => Enumerable.Range(0, 6).Select(i => O("Ccontrol").transform.GetChild(i).GetComponent<Image>().enabled).ToArray();
	protected bool MapShown() => O("map").GetComponentsInChildren<Image>().Any(i => i.enabled);
	/// <summary>
	/// Mission and heli fixtures set their blast fields to Host.Prefab("blast"), so an explosion
	/// shows up as a clone of that prefab.
	/// </summary>
	protected static bool Blasted() => Clones("blast").Any();
}

public class VehicleCarTests : VehicleTest
{
	/// <summary>
	/// One row per car: the entry and exit scripts, the driver script put on the car, two static
	/// bool field names on that driver (null when it has none), and the vehicletaken value entering
	/// should set. For example, the first row expects YHide while the player stands in the door,
	/// YEHide while driving, and vehicletaken 5.
	/// </summary>
	static readonly (Type enter, Type exit, Type driver, string prompt, string inCar, int taken)[] Pairs =
	{
		(typeof(EnterCar), typeof(ExitCar), typeof(carenter1), "YHide", "YEHide", 5),
		(typeof(EnterCar1), typeof(ExitCar1), typeof(carenter2), "WHide", "WEHide", 2),
		(typeof(EnterCar2), typeof(ExitCar2), typeof(carenter3), "RHide", "REHide", 4),
		(typeof(EnterCar3), typeof(ExitCar3), typeof(carenter4), "Hide", "EHide", 1),
		(typeof(EnterCar4), typeof(ExitCar4), typeof(carenter5), null, null, 3),
	};
	/// <summary>
	/// Reads a static field by name. A missing field makes GetValue throw, which is why callers
	/// skip null names.
	/// </summary>
	static bool Flag(Type t, string f) => (bool)t.GetField(f).GetValue(null);
	/// <summary>
	/// Lets the test assert dummyPlayer, Pbtn or P1btn only for the entry or exit scripts that
	/// declare those fields.
	/// </summary>
	static bool Has(Type t, string f) => t.GetField(f) != null;

	/// <summary>The player's car "vehicle": a rigidbody box with its driving controller off, its CharterScript
	/// (the AI driver), a door trigger and the given script.</summary>
	GameObject Car(Type script)
	{
		// Named vehicle in the table, so any script field named vehicle resolves to this same car.
		GameObject car = O("vehicle");
		Add<Rigidbody>(car);
		Add<BoxCollider>(car).size = new Vector3(2, 1.5f, 4);
		// Starts disabled. The pair test expects entering to switch it on and leaving to switch it
		// off.
		Add<RCCCarControllerV2>(car).enabled = false;
		Add<CharterScript>(car);
		// A 6-unit trigger centred on the car has a half-width of 3. The player at x=2.5 is inside
		// it and at x=20 is outside, which is how tests move the player in and out of range.
		Box("door", Vector3.zero, null, 6, true, car);
		// Added last with O, so its GameObject fields reuse the objects already made under the
		// same names.
		Script(car, script, O);
		return car;
	}

	GameObject Player()
	{
		GameObject player = O("Player");
		player.tag = "Player";
		Add<CapsuleCollider>(player);
		// Starts outside the door trigger, so only a move made by the test brings the player in
		// range.
		player.transform.position = new Vector3(20, 0, 0);
		return player;
	}

	[Fact]
	public void Vehicle_EachCarPairHandsTheCarToThePlayerAndBack()
	{
		// Each row gets its own fresh engine. Static fields survive Fresh, so they are cleared by
		// hand just below.
		foreach (var p in Pairs)
		{
			Fresh();
			foreach (var q in Pairs)
				foreach (string f in new[] { q.prompt, q.inCar }.Where(f => f != null)) q.driver.GetField(f).SetValue(null, false);
			TimeController.vehicletaken = 0;
			string n = p.enter.Name;
			GameObject car = null, player = null;
			MonoBehaviour driver = null;
			MapMarker marker = null;
			Build(() =>
			{
				// Done before Scene and the scripts, so fields named Enter or Exit fill with the
				// very buttons the test presses.
				Same("Enter", "EnterB");
				Same("Exit", "ExitB");
				Scene();
				car = Car(p.driver);
				// Kinematic at first so the test can see entering turn the car into a dynamic
				// body.
				car.GetComponent<Rigidbody>().isKinematic = true;
				driver = (MonoBehaviour)car.GetComponent(p.driver);
				// The driver script starts off; entering is expected to enable it along with the
				// controller.
				driver.enabled = false;
				player = Player();
				GameObject ui = Obj("car buttons");
				marker = Add<MapMarker>(ui);
				// The buttons call CarEnter and CarExit on the UI scripts, the same way a click
				// would.
				OnClick(O("EnterB"), Script(ui, p.enter, O), "CarEnter");
				OnClick(O("ExitB"), Script(ui, p.exit, O), "CarExit");
				// These start off so the assertions can see entering and leaving switch them.
				Off("EnterB", "ExitB", "PlayerBackup", "carcam2", "dummyPlayer", "P1btn", "P2btn", "K1btn", "K2btn");
			});
			Host.Step();
			// The player moves from x=20 into the door trigger. EnterB, which started off, is
			// expected to appear only because of that.
			player.transform.position = new Vector3(2.5f, 0, 0);
			Host.Step(2);
			Is(true, n, "EnterB");
			if (p.prompt != null) Assert.True(Flag(p.driver, p.prompt), n);

			// Entering is expected to hand control to the car. The body turns dynamic, the AI
			// driver and map marker go off, the player becomes a child of the car, and the
			// controls show every Image but the fifth.
			Press(O("EnterB"));
			if (p.inCar != null) Assert.True(Flag(p.driver, p.inCar), n);
			Assert.Equal(p.taken, TimeController.vehicletaken);
			Assert.True(car.GetComponent<RCCCarControllerV2>().enabled && driver.enabled, n);
			Assert.False(car.GetComponent<Rigidbody>().isKinematic || car.GetComponent<CharterScript>().enabled || marker.isActive, n);
			Assert.Same(car.transform, player.transform.parent);
			Is(true, n, "PlayerBackup", "carcam2", "ExitB");
			Is(false, n, "Player", "Pcam1", "Pcontrol", "joy", "EnterB");
			Assert.Equal(new[] { true, true, true, true, false, true }, Images());
			if (Has(p.enter, "dummyPlayer")) { Is(true, n, "dummyPlayer"); Is(false, n, "dummyP"); }
			if (Has(p.enter, "Pbtn")) Is(false, n, "Pbtn");

			// A frame passes with the player hidden inside the car before leaving.
			Host.Step();
			if (p.prompt != null) Assert.True(Flag(p.driver, p.prompt), n + ": hiding the player sends no trigger exit");
			// Leaving is expected to reverse each switch that entering made and to zero
			// vehicletaken.
			Press(O("ExitB"));
			if (p.inCar != null) Assert.False(Flag(p.driver, p.inCar), n);
			Assert.Equal(0, TimeController.vehicletaken);
			Assert.False(car.GetComponent<RCCCarControllerV2>().enabled || driver.enabled, n);
			Assert.True(marker.isActive, n);
			Assert.Null(player.transform.parent);
			Is(true, n, "Player", "Pcam1", "Pcontrol", "joy");
			Is(false, n, "PlayerBackup", "carcam2", "ExitB");
			// new bool[6] is six falses, so every car control Image must end up off.
			Assert.Equal(new bool[6], Images());
			if (Has(p.exit, "P1btn")) Is(true, n, "P1btn", "P2btn", "K1btn", "K2btn");
			if (Has(p.exit, "dummyPlayer")) Is(false, n, "dummyPlayer");

			// The player is back beside the car, so EnterB is expected to return. Moving to x=20
			// leaves the door, which hides the button and clears the prompt flag.
			Host.Step(2);
			Is(true, n, "EnterB");
			player.transform.position = new Vector3(20, 0, 0);
			Host.Step(2);
			Is(false, n, "EnterB");
			if (p.prompt != null) Assert.False(Flag(p.driver, p.prompt), n);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_RunningOverAWalkerOrGuardFailsTheLevelThreeSecondsLater()
	{
		// carenter5 is tried with walkers only; the other four drivers each get walkers, walkers2
		// and gard, giving 1 + 4 × 3 = 13 cases.
		var cases = new List<(Type driver, string tag, string clip)> { (typeof(carenter5), "walkers", "death") };
		foreach (Type t in new[] { typeof(carenter1), typeof(carenter2), typeof(carenter3), typeof(carenter4) })
		{
			// carenter2 switches a run-over walker's Animation off instead of playing a clip.
			string clip = t == typeof(carenter2) ? null : "death";
			cases.AddRange(new[] { (t, "walkers", clip), (t, "walkers2", clip), (t, "gard", "death2") });
		}
		foreach (var c in cases)
		{
			Fresh();
			string n = c.driver.Name + " " + c.tag;
			// carenter5 hides the whole Ccontrol object instead of switching Images, and it leaves
			// timeScale at 1 when failed shows.
			bool five = c.driver == typeof(carenter5);
			GameObject car = null, walker = null;
			Build(() =>
			{
				Scene();
				car = Car(c.driver);
				foreach (Image i in O("Ccontrol").GetComponentsInChildren<Image>()) i.enabled = true;
				walker = Box("walker", new Vector3(10, 0, 0), c.tag);
				Add<Animation>(walker);
				Add<AudioSource>(walker).enabled = false;
				Add<CharterScript>(walker);
			});
			Host.Step();
			// The walker starts 10 units off so the first step has no contact. At z=2.2 its unit
			// box spans z 1.7 to 2.7, overlapping the car box, whose front face is at z=2.
			walker.transform.position = new Vector3(0, 0, 2.2f);
			Host.Step();
			// Exactly one rig message is expected, and it must be SetTar3.
			Assert.Equal(new[] { "SetTar3" }, rig.Got);
			if (c.clip != null) Assert.Equal(c.clip, walker.GetComponent<Animation>().CurrentClip);
			if (five) Is(false, n, "Ccontrol");
			else
			{
				Assert.True(walker.GetComponent<AudioSource>().enabled, n);
				Assert.Equal(new[] { false, false, false, false, true, false }, Images());
			}
			Is(false, n, "Exit");
			Assert.True(car.GetComponent<Rigidbody>().isKinematic, n);
			// Only a guard keeps its CharterScript enabled; a walker's is expected to be switched
			// off.
			Assert.True(walker.GetComponent<CharterScript>().enabled == (c.tag == "gard"), n);
			// failed must still be off at 2.9 s and on by 3.1 s, which pins the delay to three
			// seconds within 0.1 s.
			ShowsAfter(O("failed"), 2.9f, 0.2f, n);
			Assert.Equal(five ? 1f : 0f, Time.timeScale);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_HittingTrafficOnlyStopsThatCar()
	{
		foreach (Type driver in new[] { typeof(carenter1), typeof(carenter2), typeof(carenter3), typeof(carenter4), typeof(carenter5) })
		{
			Fresh();
			GameObject car = null, taxi = null;
			Build(() =>
			{
				Scene();
				car = Car(driver);
				// The taxi starts 10 units away, as the walker does above, and is then moved into
				// contact at z=2.2.
				taxi = Box("taxi", new Vector3(10, 0, 0), "traffic");
				Add<CharterScript>(taxi);
				Add<CharterScript>(O("c1")).enabled = false;
				Add<CharterScript>(O("c2")).enabled = false;
			});
			Host.Step();
			taxi.transform.position = new Vector3(0, 0, 2.2f);
			Host.Step();
			// Only the taxi's AI stops. The assertion after 9.9 s confirms that the car stays
			// dynamic and the level does not fail.
			Assert.False(taxi.GetComponent<CharterScript>().enabled, driver.Name);
			Host.Run(9.9f);
			Assert.False(car.GetComponent<Rigidbody>().isKinematic || O("failed").activeSelf || O("c1").GetComponent<CharterScript>().enabled, driver.Name);
			Host.Run(0.2f);
			bool five = driver == typeof(carenter5);
			// Between 9.9 s and 10.1 s carenter5 alone turns c1 and c2 on, ten seconds after the
			// hit; with the other drivers both stay off.
			Assert.True(O("c1").GetComponent<CharterScript>().enabled == five && O("c2").GetComponent<CharterScript>().enabled == five, driver.Name);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_KeyboardCarTakesThePlayerInOnEAndOutOnF()
	{
		GameObject player = null;
		Build(() =>
		{
			// No Scene here, so this fact has no camera rig or dialogs; carenter runs on key input
			// alone.
			Car(typeof(carenter)).GetComponent<Rigidbody>().isKinematic = true;
			player = Player();
			Off("Ccontrol", "carcam2");
		});
		Host.Step();
		Is(false, "start", "Enter", "PlayerBackup");
		// E pressed while the player is outside the door must not take them in, so the player
		// stays active.
		Host.KeyDown(KeyCode.E);
		Host.Step();
		Host.KeyUp(KeyCode.E);
		Assert.True(player.activeSelf);

		player.transform.position = new Vector3(2.5f, 0, 0);
		Host.Step(2);
		Is(true, "in the door", "Enter");
		// E is held for exactly one step, between KeyDown and KeyUp.
		Host.KeyDown(KeyCode.E);
		Host.Step();
		Host.KeyUp(KeyCode.E);
		Assert.Same(O("vehicle").transform, player.transform.parent);
		Is(true, "E", "carcam2", "Ccontrol");
		Is(false, "E", "Enter", "Player", "Pcam1", "Pcontrol", "joy", "PlayerBackup");

		// F is expected to reverse each switch E made and to unparent the player.
		Host.KeyDown(KeyCode.F);
		Host.Step();
		Host.KeyUp(KeyCode.F);
		Assert.Null(player.transform.parent);
		Is(true, "F", "Player", "Pcam1", "Pcontrol", "joy");
		Is(false, "F", "carcam2", "Ccontrol", "PlayerBackup");
		Assert.Empty(Host.Errors);
	}
}

public class VehicleMissionTests : VehicleTest
{
	/// <summary>
	/// Set by Mission. Hit drops boxes at its position and tests read its life fields.
	/// </summary>
	CarController car;

	/// <summary>The mission car "car" (CarController, child 0 the driver's seat) at the origin on the
	/// given scene index, the HUD it switches, the passengers and the destinations with their markers.</summary>
	void Mission(int level, Type spawner = null)
	{
		// The scene index loads before Build, so the car script's Awake runs on that level.
		// Statics are reset next because they outlive Fresh.
		Fresh(level);
		HeroController.ispointing = false;
		HeroController.carcount = 0;
		CarController.destinationcount = 0;
		// Starts at 5 so the on-foot cases can see it drop to 0.
		TimeController.vehicletaken = 5;
		Build(() =>
		{
			Scene();
			if (spawner != null)
			{
				At("spawnpoint", new Vector3(100, 0, 0), null, "Police spawn position");
				// Distinct keeps a single EnemySpawner when that is the requested type and adds
				// both otherwise. A case can then check that only the requested one is enabled.
				foreach (Type t in new[] { typeof(EnemySpawner), spawner }.Distinct())
				{
					var s = (EnemySpawnerBase)O("maincam").AddComponent(t);
					s.enabled = false;
					s.Player = O("player");
					// One Cop prefab and a count of 1, so an enabled spawner is seen as exactly
					// one Cop clone.
					s.enemies = new[] { Host.Prefab("Cop") };
					s.eneCount = 1;
				}
			}
			GameObject c = O("car");
			Add<Rigidbody>(c);
			Add<BoxCollider>(c).size = new Vector3(2, 1.5f, 4);
			// Child 0, two units left of the car in local x. PersonBtn is expected to put the
			// player at this seat's world position.
			Obj("seat", c).transform.localPosition = new Vector3(-2, 0, 0);
			car = Script<CarController>(c, O);
			car.message = Add<Text>(Obj("message"));
			car.message2 = Add<Text>(Obj("message2"));
			car.message2.gameObject.SetActive(false);
			car.blastparticles = Host.Prefab("blast");
			Add<Image>(O("healthbar"));
			O("carcamera").tag = "carcamera";
			// 19 buttons with only btn9 on. The on-foot cases expect btn0 to btn3 on and btn4 and
			// btn9 off afterwards.
			Buttons("mybtns", 19, 9);
			Buttons("myjoysticks", 1);
			foreach (string p in new[] { "player", "person1", "person2", "person3" })
			{
				Add<Animator>(O(p));
				Add<Animation>(O(p));
				// Both AI scripts start off on every passenger, so the tests can tell which one a
				// destination turns on.
				Add<CharterScript>(O(p)).enabled = false;
				Add<charterscript2>(O(p)).enabled = false;
			}
			Add<CharterScript>(O("redcardummy"));
			foreach (string d in new[] { "redcardummy", "destinationpoint", "destinationpoint2", "destinationpoint3" })
				Add<MapMarker>(O(d)).isActive = false;
			Off("player", "lifeperson", "joysticks");
		});
		// The scene ticks once before any test acts on it.
		Host.Step();
	}

	/// <summary>A box with this name and tag dropped on the car for one frame.</summary>
	void Hit(string name, string tag = null)
	{
		// The box overlaps the car from the start. After one step it is switched off so it cannot
		// hit again; the null check covers a box the car script destroyed during that step.
		GameObject g = Box(name, car.transform.position, tag);
		Host.Step();
		if (g != null) g.SetActive(false);
	}

	GameObject Dest(string field, string name, Vector3 at)
	{
		GameObject d = O(field);
		// The car script is expected to react by name, so the test renames the object its field
		// points at.
		d.name = name;
		d.transform.position = at;
		Add<BoxCollider>(d);
		return d;
	}

	[Fact]
	public void Vehicle_CarLosesLifeOnHitsAndFailsWhenItRunsOut()
	{
		Mission(3);
		// Hits with these six tags are expected to cost nothing, leaving life at 1.
		foreach (string tag in new[] { "ground", "destination", "Player", "CPlayer", "Enemy", "ECar" }) Hit("thing", tag);
		Assert.Equal(1f, car.lifecar);
		Hit("lamp post");
		// An untagged hit costs 0.15: 1 − 0.15 = 0.85, and the health bar fill shows the same
		// value.
		Assert.Equal(0.85f, car.lifecar, 3);
		Assert.Equal(0.85f, O("healthbar").GetComponent<Image>().fillAmount, 3);
		// Counts every vibration since the mission began, not only those from this hit.
		Assert.Equal(2, Host.Vibrations);
		// Five more hits bring life to 1 − 6 × 0.15 = 0.10 with no blast. The seventh hit brings
		// it to −0.05, below zero, which ends the run.
		for (int i = 0; i < 5; i++) Hit("lamp post");
		Assert.False(car.ourlifeend || Blasted());
		Hit("lamp post");
		Assert.True(car.lifecar < 0 && car.ourlifeend && Blasted());
		Assert.Equal("Drive Carefully !", car.message2.text);
		Assert.True(car.message2.gameObject.activeSelf && !car.message.gameObject.activeSelf);
		Is(false, "crash", "allbuttons", "alljoysticks");
		// The map and racing controls go by 1 s; failed appears between 1 s and 1.2 s, with the
		// game paused.
		Host.Run(1f);
		Assert.False(MapShown());
		Is(false, "crash", "racecontrols", "pbtn", "failed");
		Host.Run(0.2f);
		Is(true, "crash", "failed");
		Assert.Equal(0f, Time.timeScale);
		// Only one blast, even though the ending plays out over several frames.
		Assert.Single(Clones("blast"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_CarHittingACitizenFailsTheLevel()
	{
		Mission(3);
		// Built 20 units away so there is no contact until the move.
		GameObject walker = Box("citizen", new Vector3(0, 0, 20), "walkers");
		Add<CharterScript>(walker);
		Add<Animation>(walker);
		walker.transform.position = new Vector3(0, 0, 2.2f);
		Host.Step();
		Assert.Equal("Car hit with Citizen !", car.message.text);
		Assert.Equal(0f, O("healthbar").GetComponent<Image>().fillAmount);
		Assert.False(walker.GetComponent<CharterScript>().enabled);
		Assert.Equal("death", walker.GetComponent<Animation>().CurrentClip);
		// The citizen path has no blast, and failed shows between 1 s and 1.2 s.
		ShowsAfter(O("failed"), 1f, 0.2f, "citizen");
		Assert.False(MapShown() || Blasted());
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_CarMissionDropsPassengersAtEachDestinationThenCompletes()
	{
		Mission(4);
		// Destinations sit at z=20, 40 and 60. Only the first starts active; the others are
		// expected to appear in turn.
		Dest("destinationpoint", "destination", new Vector3(0, 0, 20));
		Dest("destinationpoint2", "destination 2", new Vector3(0, 0, 40)).SetActive(false);
		Dest("destinationpoint3", "destination 3", new Vector3(0, 0, 60)).SetActive(false);
		O("parkpos").transform.position = new Vector3(5, 0, 20);
		O("parkpos").transform.rotation = Quaternion.Euler(0, 90, 0);
		O("parkpos2").transform.position = new Vector3(5, 0, 40);
		O("oldmannewpos").transform.position = new Vector3(8, 0, 40);
		Off("person2");
		Rigidbody body = car.GetComponent<Rigidbody>();

		car.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.Equal(1, CarController.destinationcount);
		// Arrival snaps the car onto parkpos and its 90° yaw.
		Near(new Vector3(5, 0, 20), car.transform.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), car.transform.rotation);
		Assert.True(body.isKinematic && O("destinationpoint") == null);
		Is(false, "destination", "carcontrols", "peronbtn", "carcamera");
		Assert.Equal(new[] { "Destiantion1Cam" }, rig.Got);
		// Passenger one walks by 1.05 s. The car stays held until some time between 3.65 s and
		// 3.75 s (1.05 + 2.6 + 0.1), then controls and point 2 return.
		Host.Run(1.05f);
		Assert.True(O("person1").GetComponent<CharterScript>().enabled);
		Assert.Equal("walk", O("person1").GetComponent<Animation>().CurrentClip);
		Host.Run(2.6f);
		Assert.True(body.isKinematic);
		Host.Run(0.1f);
		Assert.False(body.isKinematic);
		Is(true, "destination", "carcontrols", "peronbtn", "carcamera", "destinationpoint2");
		Is(false, "destination", "person1");

		car.transform.position = new Vector3(0, 0, 40);
		Host.Step();
		Assert.Equal(2, CarController.destinationcount);
		Near(new Vector3(5, 0, 40), car.transform.position);
		// At the second stop person1 is placed at oldmannewpos and shown, with its first AI script
		// off.
		Near(new Vector3(8, 0, 40), O("person1").transform.position);
		Assert.True(body.isKinematic && O("destinationpoint2") == null && !O("person1").GetComponent<CharterScript>().enabled);
		Is(false, "destination 2", "carcontrols", "peronbtn", "carcamera");
		Is(true, "destination 2", "person1");
		Assert.Equal("Destiantion2Cam", rig.Got.Last());
		// Its second script takes over by 0.55 s. The car is released between 4.45 s and 4.55 s
		// (0.55 + 3.9 + 0.1), and person2 appears.
		Host.Run(0.55f);
		Assert.True(O("person1").GetComponent<charterscript2>().enabled);
		Host.Run(3.9f);
		Assert.True(body.isKinematic);
		Host.Run(0.1f);
		Assert.False(body.isKinematic);
		Is(true, "destination 2", "carcontrols", "peronbtn", "carcamera", "person2", "destinationpoint3");
		Is(false, "destination 2", "person1");

		car.transform.position = new Vector3(0, 0, 60);
		Host.Step();
		Assert.Equal(3, CarController.destinationcount);
		Assert.True(body.isKinematic && O("destinationpoint3") == null);
		// Buttons go by 0.1 s, and success shows between 1.95 s and 2.05 s after arrival (0.1 +
		// 1.85 + 0.1).
		Host.Run(0.1f);
		Is(false, "destination 3", "peronbtn", "allbuttons", "alljoysticks", "pbtn");
		ShowsAfter(O("success"), 1.85f, 0.1f, "destination 3");
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_PickUpDestinationsLetTheCarDriveOnOnceThePassengerIsAboard()
	{
		// Each row gives the level, the destination name, the hold time in seconds and the point
		// expected to appear after. That point is switched off first so its appearance can be
		// seen.
		var cases = new (int level, string name, float seconds, string next)[]
		{
			(5, "destination", 3.3f, "destinationpoint2"), (3, "destination 001", 2f, "destinationpoint3"), (3, "destination levl7", 2.4f, "destinationpoint2"),
		};
		foreach (var c in cases)
		{
			Mission(c.level);
			Off(c.next);
			Hit(c.name);
			Rigidbody body = car.GetComponent<Rigidbody>();
			Assert.True(body.isKinematic && CarController.destinationcount == 1 && O("destinationpoint") == null, c.name);
			Is(false, c.name, "carcontrols", "peronbtn");
			// Checked held at seconds − 0.1 and released by seconds + 0.05. For example, the 3.3 s
			// hold on level 5 is checked at 3.2 s and 3.35 s.
			Host.Run(c.seconds - 0.1f);
			Assert.True(body.isKinematic, c.name);
			// Only level 5 is expected to set person1 running while the car waits.
			if (c.level == 5) Assert.True(O("person1").GetComponent<Animator>().GetBool("isRuning"));
			Host.Run(0.15f);
			Assert.False(body.isKinematic, c.name);
			Is(true, c.name, "carcontrols", "peronbtn", c.next);
			Is(false, c.name, "person1");
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_LastDestinationsCompleteTheLevel()
	{
		foreach (var (name, seconds) in new[] { ("Destination 2", 2.01f), ("Dest Level6", 2.01f), ("destination Club", 5f) })
		{
			Mission(3);
			Hit(name);
			Assert.True(car.GetComponent<Rigidbody>().isKinematic, name);
			// success must be off at seconds − 0.1 and on by seconds + 0.1.
			ShowsAfter(O("success"), seconds - 0.1f, 0.2f, name);
			Assert.Equal(0f, Time.timeScale);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_DestinationsThatEndTheDrivePutThePlayerOnFoot()
	{
		// Each row gives the destination name, the spawner to add (null for none), whether the car
		// object is switched off, and where the player should end up.
		var cases = new (string name, Type spawner, bool carGone, Vector3 player)[]
		{
			("destination 22", typeof(EnemySpawner), true, new Vector3(-4, 0, 31)),
			("destination lvl9", null, true, new Vector3(8, 0, 7)),
			("destination levl8", null, true, new Vector3(8, 0, 13)),
			("destination lvl12", typeof(EnemySpawner2), false, new Vector3(8, 0, 13)),
		};
		foreach (var c in cases)
		{
			Mission(3, c.spawner);
			// Anchors at distinct spots; each expected player position lies a few units from one
			// of them.
			O("parkpos").transform.position = new Vector3(5, 0, 12);
			O("parkpos2").transform.position = new Vector3(-5, 0, 30);
			O("newdummycar").transform.position = new Vector3(7, 0, 7);
			Off("newdummycar", "dummygreencar", "gunuse", "alljoysticks", "allbuttons");
			Hit(c.name);
			Near(c.player, O("player").transform.position, c.name);
			Assert.True(O("car").activeSelf != c.carGone, c.name);
			Assert.Equal(0, TimeController.vehicletaken);
			Assert.Equal(new[] { "SetTar2" }, rig.Got);
			Is(true, c.name, "player", "alljoysticks", "allbuttons", "newdummycar");
			Is(false, c.name, "carcontrols", "carcamera", "peronbtn");
			// The first four buttons come on, btn4 stays off, and btn9 (on at start) goes off.
			Assert.Equal(new[] { true, true, true, true, false }, Children("mybtns").Take(5));
			Assert.False(Children("mybtns")[9], c.name);
			Assert.True(Children("myjoysticks")[0], c.name);
			// Each spawner on the camera must be on exactly when it is the case's spawner, so with
			// EnemySpawner2 the plain EnemySpawner stays off.
			foreach (EnemySpawnerBase s in O("maincam").GetComponents<EnemySpawnerBase>())
				Assert.True(s.enabled == (s.GetType() == c.spawner), c.name + ": " + s.GetType().Name);
			Host.Run(0.1f);
			// A tenth of a second later an enabled spawner has produced one Cop; with no spawner
			// there are none.
			Assert.Equal(c.spawner == null ? 0 : 1, Clones("Cop").Length);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_PersonButtonLeavesADummyCarWhereTheCarStood()
	{
		// Each row gives carcount, the dummy's height offset from the car, and the single level
		// whose marker turns on (0 for none). Rows with a level run on it and on level 3. For
		// example, (4, −.7f, 5) expects the dummy at y = 1 − 0.7 = 0.3 on both levels 5 and 3,
		// with the marker on only on level 5.
		var cases = new (int count, float dy, int level)[] { (1, .1f, 0), (2, .1f, 10), (3, .4f, 10), (4, -.7f, 5), (5, -.1f, 15), (6, 0, 19), (7, -.83f, 0), (8, -.7f, 16) };
		foreach (var c in cases)
			foreach (int level in c.level > 0 ? new[] { c.level, 3 } : new[] { 3 })
			{
				Mission(level);
				string n = "carcount " + c.count + " on " + level;
				HeroController.carcount = c.count;
				HeroController.ispointing = true;
				car.transform.position = new Vector3(3, 1, 4);
				car.transform.rotation = Quaternion.Euler(0, 30, 0);
				Off("redcardummy");
				// Called as a message, the way a UI button would reach the car script.
				car.SendMessage("PersonBtn");
				GameObject dummy = O("redcardummy"), player = O("player");
				Assert.True(dummy.activeSelf && !dummy.GetComponent<CharterScript>().enabled, n);
				Near(new Vector3(3, 1 + c.dy, 4), dummy.transform.position, n);
				Assert.Equal(car.transform.rotation, dummy.transform.rotation);
				Assert.True(dummy.GetComponent<MapMarker>().isActive == (level == c.level && level > 0), n);
				// The player lands on the seat, child 0, wherever the car's 30° yaw puts it.
				Near(car.transform.GetChild(0).position, player.transform.position, n);
				Assert.Equal("idle", player.GetComponent<Animator>().CurrentState);
				Assert.Equal(new[] { true, true, true, true }, Children("mybtns").Take(4));
				Assert.True(Children("mybtns")[16], n);
				Is(true, n, "player", "joysticks", "lifeperson");
				Is(false, n, "car", "carcontrols", "carcamera", "peronbtn", "lifescar");
				Assert.Equal(new[] { "SetTar2" }, rig.Got);
				Assert.False(HeroController.ispointing);
				Assert.Equal(0, TimeController.vehicletaken);
				Assert.Empty(Host.Errors);
			}
	}

	[Fact]
	public void Vehicle_EnemyCarWearsDownOnLevel6AndItsEndCompletesTheLevel()
	{
		Mission(6);
		var paint = new Material("hit");
		car.theNewMaterial = paint;
		O("person1").GetComponent<CharterScript>().enabled = true;
		GameObject body = Obj("body", O("person1"));
		// body is person1's only child, so it is child 0, the layout Part reads.
		Renderer[] parts = Enumerable.Range(0, 5).Select(i => (Renderer)Add<MeshRenderer>(Obj("part" + i, body))).ToArray();
		for (int hit = 1; hit <= 5; hit++)
		{
			Assert.False(Blasted());
			Hit("enemy car", "ECar");
			Assert.Equal(5 - hit, car.enemycarlife);
			// Each ECar hit lowers enemycarlife by one from 5 and paints one more part in order.
			// After hit 2, parts 0 and 1 wear the hit material.
			Assert.Equal(Enumerable.Range(0, 5).Select(i => i < hit), parts.Select(p => p.material == paint));
		}
		// Enemy hits leave the car's own life untouched and give one vibration each.
		Assert.Equal(1f, car.lifecar);
		Assert.Equal(5, Host.Vibrations);
		Assert.True(Blasted() && car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(O("person1").GetComponent<CharterScript>().enabled);
		// success is off at 1.9 s and on by 2.1 s, with the buttons hidden.
		Host.Run(1.9f);
		Is(false, "enemy car", "success", "allbuttons", "pbtn");
		Host.Run(0.2f);
		Is(true, "enemy car", "success");
		Assert.Equal(0f, Time.timeScale);
		Assert.Single(Clones("blast"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_PointingShowsTheDestinationMarkersOnTheStoryLevels()
	{
		// Levels 5, 18 and 19 are expected to show both markers while pointing; level 4 is the
		// case where they stay off.
		foreach (int level in new[] { 5, 18, 19, 4 })
		{
			Mission(level);
			MapMarker[] markers = { O("destinationpoint").GetComponent<MapMarker>(), O("destinationpoint2").GetComponent<MapMarker>() };
			// Destroyed so only two destination markers exist when pointing is checked.
			UnityEngine.Object.Destroy(O("destinationpoint3"));
			HeroController.ispointing = true;
			Host.Step();
			Assert.All(markers, m => Assert.True(m.isActive == (level != 4), "level " + level));
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_TankPersonButtonPutsThePlayerBesideADummyTank()
	{
		GameObject tank = null;
		Build(() =>
		{
			Scene();
			tank = O("tank");
			tank.transform.position = new Vector3(2, 0, 6);
			tank.transform.rotation = Quaternion.Euler(0, 90, 0);
			// Three units ahead in local z. With the tank turned 90°, that becomes +3 on world x,
			// matching the expected player spot: (2,0,6) + (3,0,0) = (5,0,6).
			Obj("hatch", tank).transform.localPosition = new Vector3(0, 0, 3);
			Script<TankController>(tank, O);
			Add<CharterScript>(O("tankdummy"));
			Buttons("mybtns", 5);
			Off("tankdummy", "player", "personjoysticks");
		});
		Host.Step();
		tank.SendMessage("PersonBtnTank");
		Assert.False(O("tankdummy").GetComponent<CharterScript>().enabled);
		Near(new Vector3(2, 0, 6), O("tankdummy").transform.position);
		Near(new Vector3(5, 0, 6), O("player").transform.position);
		// Afterwards only btn0 to btn3 are on.
		Assert.Equal(new[] { true, true, true, true, false }, Children("mybtns"));
		Assert.Equal(new[] { "SetTar2" }, rig.Got);
		Is(true, "tank", "tankdummy", "player", "personjoysticks");
		Is(false, "tank", "tank", "peronbtn", "tankjoysticks");
		Assert.Empty(Host.Errors);
	}
}

public class VehicleHeliTests : VehicleTest
{
	/// <summary>
	/// Three points 3 units ahead, left and right of a heli at the origin, plus one 1.2 units
	/// below. Boxes placed there are what its rays are expected to sense.
	/// </summary>
	static readonly Vector3[] Sides = { new Vector3(0, 0, 3), new Vector3(-3, 0, 0), new Vector3(3, 0, 0) };
	static readonly Vector3 Below = new Vector3(0, -1.2f, 0);
	HelicopterController heli;

	/// <summary>"helicopter" with HelicopterController (child 0 the seat, child 1 raycube) at the origin.</summary>
	void Heli(int level)
	{
		Fresh(level);
		// Cleared before building; the ground case below expects the first step to set it again
		// when nothing is underneath.
		HeroController.helionground = false;
		Build(() =>
		{
			Scene();
			GameObject h = O("helicopter");
			// Child 0 is the seat at local x=−3 and child 1 is raycube, the layout the heli tests
			// rely on.
			Obj("seat", h).transform.localPosition = new Vector3(-3, 0, 0);
			O("raycube").transform.SetParent(h.transform, false);
			heli = Script<HelicopterController>(h, O);
			heli.blast = Host.Prefab("blast");
			Add<Animator>(O("player"));
			// 17 buttons, all off at the start.
			Buttons("mybtns", 17);
		});
		Host.Step();
	}

	[Fact]
	public void Vehicle_HeliEnterAndExitSwapThePlayerCamerasJoysticksAndRotors()
	{
		// No Fresh here; the fixture's constructor has already reset the engine.
		TimeController.vehicletaken = 0;
		GameObject player = null;
		MapMarker marker = null;
		Build(() =>
		{
			Add<AudioSource>(O("heli"));
			player = O("Player");
			GameObject ui = Obj("heli buttons");
			marker = Add<MapMarker>(ui);
			OnClick(O("EnterB"), Script<Eheli>(ui, O), "heliEnter");
			OnClick(O("ExitB"), Script<Exithelicopter1>(ui, O), "heliExit");
			Add<fanrotate>(O("fan1")).enabled = false;
			Add<fanrotate1>(O("fan2")).enabled = false;
			Add<EasyJoystick>(O("helijoy2"));
			Off("PlayerBackup", "helicam2", "helijoy", "helijoy2", "desti", "P1btn", "P2btn", "K1btn", "K2btn");
		});
		Host.Step();
		Press(O("EnterB"));
		// Entering the heli is expected to set vehicletaken to 3 and start its sound.
		Assert.Equal(3, TimeController.vehicletaken);
		Assert.True(O("heli").GetComponent<AudioSource>().isPlaying);
		Assert.False(marker.isActive);
		Assert.Same(O("heli").transform, player.transform.parent);
		Is(true, "enter", "PlayerBackup", "helicam2", "helijoy", "helijoy2", "desti");
		Is(false, "enter", "EnterB", "Player", "Pcam1", "Pcontrol", "joy");
		Host.Run(0.1f);
		// After 0.1 s, fan1 is 150° round y and fan2 150° round x.
		Near(Quaternion.Euler(0, 150, 0) * Vector3.forward, O("fan1").transform.forward);
		Near(Quaternion.Euler(150, 0, 0) * Vector3.up, O("fan2").transform.up);

		Press(O("ExitB"));
		Assert.Equal(0, TimeController.vehicletaken);
		Assert.Null(player.transform.parent);
		Assert.False(O("helijoy2").GetComponent<EasyJoystick>().enabled);
		Is(true, "exit", "Player", "Pcam1", "Pcontrol", "joy", "P1btn", "P2btn", "K1btn", "K2btn");
		Is(false, "exit", "ExitB", "PlayerBackup", "helicam2", "helijoy");
		Host.Run(0.1f);
		// fan1 still faces where it did before exit, so it is expected to have stopped turning.
		Near(Quaternion.Euler(0, 150, 0) * Vector3.forward, O("fan1").transform.forward);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_HeliHittingABuildingOrTrafficBlowsItUp()
	{
		foreach (string tag in new[] { "building", "traffic" })
		{
			Fresh();
			GameObject h = null, player = null, thing = null;
			Build(() =>
			{
				Scene();
				// A 2-unit heli box with a 6-unit door trigger, the same layout the car tests use.
				h = Box("heli", Vector3.zero, null, 2);
				Add<Rigidbody>(h).isKinematic = true;
				Box("door", Vector3.zero, null, 6, true, h);
				Script<helicopter>(h, O).blast = Host.Prefab("blast");
				player = Box("hero", new Vector3(20, 0, 0), "Player");
				thing = Box("thing", new Vector3(0, 20, 0), tag);
				Add<CharterScript>(thing);
				Off("Enter");
			});
			Host.Step();
			// The door trigger first shows Enter when the player is in range, then hides it again.
			player.transform.position = new Vector3(2.5f, 0, 0);
			Host.Step(2);
			Is(true, tag, "Enter");
			player.transform.position = new Vector3(20, 0, 0);
			Host.Step();
			Is(false, tag, "Enter");

			// A unit box at y=1.2 spans 0.7 to 1.7 and overlaps the heli box, whose top is at y=1.
			thing.transform.position = new Vector3(0, 1.2f, 0);
			Host.Step();
			Assert.True(Blasted(), tag);
			// A building leaves joy1 off and the building's AI running. Traffic turns joy1 on and
			// stops the traffic's AI.
			Assert.True(O("joy1").activeSelf == (tag != "building") && thing.GetComponent<CharterScript>().enabled == (tag != "traffic"), tag);
			ShowsAfter(O("failed"), 2.9f, 0.2f, tag);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_HeliCrashRayBlowsItUpAndFailsTheLevel()
	{
		foreach (Vector3 at in Sides.Append(Below))
		{
			Heli(0);
			// A unit box at one of the four points, untagged, so it is not on the exempt list.
			Box("tower", at);
			Host.Step();
			Assert.True(Blasted(), at.ToString());
			Host.Run(0.15f);
			Assert.Equal("SetTar3", rig.Got.First());
			Assert.False(MapShown());
			Is(false, at.ToString(), "pbtn", "alljoysticks", "allbuttons");
			// failed appears between 2.55 s and 2.65 s after the crash step (0.15 + 2.4 + 0.1).
			ShowsAfter(O("failed"), 2.4f, 0.1f, at.ToString());
			Assert.Equal(0f, Time.timeScale);
			Assert.Single(Clones("blast"));
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void Vehicle_HeliRaysSkipTheExemptTagsAndSenseTheGroundBelow()
	{
		// Boxes with these tags at every side point must never blast the heli or fail the level,
		// even over three seconds.
		foreach (string tag in new[] { "ground", "heli", "Player", "destination", "landingcols" })
		{
			Heli(0);
			foreach (Vector3 at in Sides) Box("thing", at, tag);
			Host.Run(3f);
			Assert.False(Blasted() || O("failed").activeSelf, tag);
		}
		foreach (string tag in new[] { "ground", "HeliCop" })
		{
			Heli(0);
			// True after Heli's single step with nothing below; a ground or HeliCop pad underneath
			// is expected to clear it without a blast.
			Assert.True(HeroController.helionground);
			Box("pad", Below, tag);
			Host.Step();
			Assert.False(HeroController.helionground);
			Assert.False(Blasted(), tag);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_HeliLandingOnLevel3CompletesTheLevel()
	{
		Heli(3);
		GameObject player = O("player");
		player.transform.SetParent(O("helicopter").transform, false);
		// The player is a child of the heli but sits at world z=−10. After landing they are
		// expected to be unparented and about 2 units further on, at z=−8.
		player.transform.position = new Vector3(0, 0, -10);
		Box("pad", new Vector3(0, 0, 3), "landingcols");
		Host.Step();
		Assert.Null(player.transform.parent);
		Assert.Equal("Fly", player.GetComponent<Animator>().CurrentState);
		Near(new Vector3(0, 0, -8), player.transform.position);
		Assert.Equal("SetTar3", rig.Got.First());
		Assert.False(Blasted());
		Host.Run(1.1f);
		Is(false, "landing", "allbuttons", "alljoysticks", "pbtn");
		// The buttons go by 1.1 s, and success shows between 5.9 s and 6.1 s (1.1 + 4.8 + 0.2). By
		// then the heli is a child of the player.
		ShowsAfter(O("success"), 4.8f, 0.2f, "landing");
		Assert.Same(player.transform, O("helicopter").transform.parent);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, rig.Got.Count(m => m == "SetTar3"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_HeliPersonPutsThePlayerOnFootBesideADummyHeli()
	{
		Heli(0);
		TimeController.vehicletaken = 3;
		// With a 90° yaw, the seat's local (−3,0,0) becomes world (0,0,3). From (4,10,2) that
		// gives (4,10,5), the player position expected below.
		heli.transform.position = new Vector3(4, 10, 2);
		heli.transform.rotation = Quaternion.Euler(0, 90, 0);
		Off("player", "helicopterdummy", "personjoy");
		heli.SendMessage("HeliPerson");
		// The player is still hidden at 0.05 s and placed by 0.15 s.
		Host.Run(0.05f);
		Is(false, "0.05 s", "player");
		Host.Run(0.1f);
		Assert.Equal(0, TimeController.vehicletaken);
		Near(new Vector3(4, 10, 2), O("helicopterdummy").transform.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), O("helicopterdummy").transform.rotation);
		Near(new Vector3(4, 10, 5), O("player").transform.position);
		Assert.Equal("idle", O("player").GetComponent<Animator>().CurrentState);
		Assert.Equal(new[] { "SetTar2" }, rig.Got);
		// Only btn0 to btn3 and btn16 are on.
		Assert.Equal(Enumerable.Range(0, 17).Select(i => i < 4 || i == 16), Children("mybtns"));
		Is(true, "on foot", "helicopterdummy", "player", "personjoy");
		Is(false, "on foot", "helicoptertopersonbtn", "helijoy1", "helijoy2", "destination", "helicopter");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Vehicle_HeliReachingTheFinalDestinationEndsTheRide()
	{
		// Set as if the player were in the heli, so arrival can be seen zeroing it.
		TimeController.vehicletaken = 3;
		GameObject h = null;
		Build(() =>
		{
			Scene();
			Add<EnemySpawner>(O("maincam")).enabled = false;
			h = O("heli");
			Add<BoxCollider>(h).size = Vector3.one * 2;
			Add<Rigidbody>(h).isKinematic = true;
			Add<AudioSource>(h).Play();
			Add<MapMarker>(h);
			Script<Eheli>(h, O);
			Script<helidestination>(h, O);
			// Five marker children under desti; only the first carries a MapMarker.
			for (int i = 0; i < 5; i++) Obj("marker" + i, O("desti"));
			Add<MapMarker>(O("desti").transform.GetChild(0).gameObject);
			O("Player").transform.SetParent(h.transform, false);
			Off("Player", "dummyheli", "Pcam1", "Pcontrol", "joy", "P1btn", "P2btn", "K1btn", "K2btn");
			// A 4-unit trigger at z=30. Moving the heli there overlaps it within one step.
			Box("landing", new Vector3(0, 0, 30), "finaldesti", 4, true);
		});
		Host.Step();
		h.transform.position = new Vector3(0, 0, 30);
		Host.Step();
		// new bool[5] is five falses: every desti marker goes off.
		Assert.Equal(new bool[5], Children("desti"));
		Assert.False(O("desti").transform.GetChild(0).GetComponent<MapMarker>().isActive || h.GetComponent<MapMarker>().isActive);
		Assert.True(O("maincam").GetComponent<EnemySpawner>().enabled);
		Assert.False(h.GetComponent<Eheli>().enabled || h.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, TimeController.vehicletaken);
		Assert.Null(O("Player").transform.parent);
		Is(true, "arrived", "Player", "dummyheli", "Pcam1", "Pcontrol", "joy", "P1btn", "P2btn", "K1btn", "K2btn");
		Is(false, "arrived", "heli", "PlayerBackup", "helicam2", "helijoy", "helijoy2");
		Assert.Empty(Host.Errors);
	}
}

public class VehicleArrivalTests : VehicleTest
{
	/// <summary>
	/// Looks up T on the camera and reports whether it is enabled.
	/// </summary>
	bool On<T>() where T : Behaviour => O("maincam").GetComponent<T>().enabled;

	/// <summary>
	/// Gathers each sign of the player having got out of a carenter4 car: player active and
	/// unparented, controller, driver and engine sound off, the EHide flag cleared, vehicletaken 0,
	/// cameras and buttons swapped back, and only the fifth control Image on.
	/// </summary>
	bool LeftTheCar()
	{
		GameObject car = O("vehicle"), player = O("Player");
		return player.activeSelf && player.transform.parent == null && !car.GetComponent<RCCCarControllerV2>().enabled
			&& !car.GetComponent<carenter4>().enabled && !car.GetComponent<AudioSource>().isPlaying && !carenter4.EHide
			&& TimeController.vehicletaken == 0 && O("Pcam1").activeSelf && !O("carcam2").activeSelf && !O("pdummy").activeSelf
			&& O("joy").activeSelf && O("P1btn").activeSelf && !O("PlayerBackup").activeSelf
			&& Images().SequenceEqual(new[] { false, false, false, false, true, false });
	}

	[Fact]
	public void Vehicle_ReachingTheDestinationTriggerStartsTheNextPhase()
	{
		// Each row gives the destination script, the tag of the trigger that should start the next
		// phase, whether the car is expected to stop, and a check for that phase.
		var cases = new (Type script, string tag, bool stops, Func<bool> done)[]
		{
			(typeof(gameplay1), "finaldesti", true, () => On<EnemySpawner>()),
			(typeof(gameplay9), "finaldesti", true, () => On<EnemySpawner>() && !O("vehicle").GetComponent<MapMarker>().isActive),
			(typeof(gameplay10), "lastdesti", true, () => On<EnemySpawner1>()),
			(typeof(gameplay7), "finaldesti", true, () => O("aim").activeSelf && O("enemy").activeSelf),
			(typeof(gameplay8), "finaldesti", false, () => O("success").activeSelf && !O("Ebtn").activeSelf),
			(typeof(gameplay6), "finaldesti", false, () => On<EnemySpawner>() && LeftTheCar()),
		};
		foreach (var c in cases)
		{
			Fresh();
			// Set as if the player were driving car four, so gameplay6 can be seen taking them
			// out.
			carenter4.EHide = true;
			TimeController.vehicletaken = 1;
			string n = c.script.Name;
			GameObject car = null;
			Build(() =>
			{
				Scene();
				Add<EnemySpawner>(O("maincam")).enabled = false;
				Add<EnemySpawner1>(O("maincam")).enabled = false;
				car = O("vehicle");
				Add<BoxCollider>(car).size = new Vector3(2, 1.5f, 4);
				Add<Rigidbody>(car);
				Add<MapMarker>(car);
				Add<RCCCarControllerV2>(car);
				Add<AudioSource>(car).Play();
				Add<carenter4>(car);
				Script(car, c.script, O);
				foreach (Image i in O("Ccontrol").GetComponentsInChildren<Image>()) i.enabled = true;
				O("Player").transform.SetParent(car.transform, false);
				Off("Player", "aim", "enemy", "Pcam1", "Pcontrol", "joy", "P1btn", "P2btn", "K1btn", "K2btn");
				// A decoy trigger 20 units behind with the other tag. Touching it must change
				// nothing, which shows each script reacts only to its own tag.
				Box("elsewhere", new Vector3(0, 0, -20), c.tag == "finaldesti" ? "lastdesti" : "finaldesti", 4, true);
				Box("goal", new Vector3(0, 0, 20), c.tag, 4, true);
			});
			Host.Step();
			car.transform.position = new Vector3(0, 0, -20);
			Host.Step();
			// After the decoy, the phase must not have started, desti must still exist, and the
			// car must still be moving.
			Assert.False(c.done() || O("desti") == null || car.GetComponent<Rigidbody>().isKinematic, n);
			car.transform.position = new Vector3(0, 0, 20);
			Host.Step();
			Assert.True(c.done() && O("desti") == null, n);
			// Only gameplay8 and gameplay6 leave the body dynamic.
			Assert.True(car.GetComponent<Rigidbody>().isKinematic == c.stops, n);
			Assert.Empty(Host.Errors);
		}
	}
}
