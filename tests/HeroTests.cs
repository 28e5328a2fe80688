// The hero on foot: joystick animation, combat and kill targets, shooting
// and projectiles, and the one-off level mechanics, each run from its own start on a small scene.
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the hero scripts on small scenes built through SceneTest. Each fact calls Build to create
/// objects, then advances time with Host.Step, Host.Run or Host.Axis and checks animator states,
/// which objects are active, static counters, and that Host.Errors stays empty. Many of the scripts
/// keep state in static fields, such as HeroController.aniControl, isFlying, KilledEnemyCount and
/// the fireController1 and sphereray counters, so tests reset these before building or before each
/// case. Table-driven facts loop over tuples and call Host.Load for each row so that branches for
/// each scene index run. Helper builders (ManualJoystick, Hero, Foe, Target, Gun, Climber) put
/// together the components and children each script needs before its first step.
/// </summary>
public class HeroJoystickTests : SceneTest
{
	/// <summary>The person (Animator) JoystickEventrifl animates, and the joystick ManualControl drives.</summary>
	static EasyJoystick ManualJoystick(out GameObject person)
	{
		// Anim(person) reads this Animator, and the tests expect JoystickEventrifl to change its
		// state when the joystick moves.
		person = Obj("person"); Add<Animator>(person);
		Add<JoystickEventrifl>(Obj("Controls")).person = person;
		EasyJoystick joystick = Add<EasyJoystick>(Obj("joystick"));
		// ManualControl gets the same joystick instance, so the test can see it hide the joystick
		// and drive it from keyboard axes.
		Add<ManualControl>(Obj("Manual")).Joystick = joystick;
		return joystick;
	}

	[Fact]
	public void ManualControl_KeyboardAxesOnAWindowsPlayerAnimateThePerson()
	{
		// These statics are shared across tests. The table test below shows what each one
		// overrides: flight forces Flying Mode, aniControl blocks any change, and lifeEnd forces
		// death. Any of them left true would hide the walk and run results.
		HeroController.aniControl = HeroController.isFlying = herohealth.lifeEnd = false;
		// Keyboard control is checked on a Windows player only. The next test does not set the
		// platform and expects the joystick to stay untouched.
		Application.platform = RuntimePlatform.WindowsPlayer;
		GameObject person = null; EasyJoystick joystick = null;
		Build(() => joystick = ManualJoystick(out person));
		// Vertical 0.3 gives walk and 0.8 gives run. The table test shows magnitude 0.5 already
		// runs.
		Host.Axis("Vertical", 0.3f);
		Host.Step();
		Assert.False(joystick.visible);
		Assert.Equal("walk", Anim(person).CurrentState);
		Host.Axis("Vertical", 0.8f);
		Host.Step();
		Assert.Equal("run", Anim(person).CurrentState);
		// A zero axis counts as a release and returns the person to idle2.
		Host.Axis("Vertical", 0f);
		Host.Step();
		Assert.Equal("idle2", Anim(person).CurrentState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ManualControl_LeavesTheJoystickAloneOffWindows()
	{
		GameObject person = null; EasyJoystick joystick = null;
		Build(() => joystick = ManualJoystick(out person));
		Host.Axis("Vertical", 0.8f);
		Host.Step();
		Assert.True(joystick.visible);
		// No state was ever played on the person, so the keyboard axis reached nothing.
		Assert.Equal("", Anim(person).CurrentState);
	}

	[Fact]
	public void JoystickEventrifl_PicksTheStateByAxisNameFlightAndAniControl()
	{
		herohealth.lifeEnd = false;
		GameObject person = null; EasyJoystick joystick = null; JoystickEventrifl events = null;
		Build(() =>
		{
			person = Obj("person"); Add<Animator>(person);
			events = Add<JoystickEventrifl>(Obj("Controls")); events.person = person;
			joystick = Add<EasyJoystick>(Obj("joystick"));
		});
		// Each row holds the joystick name, the flight and aniControl flags, the axis, and the
		// expected state while moved and after release. Only the names joystick and
		// Move_Turn_Joystick animate. A purely horizontal 0.9 changes nothing while moved but
		// still releases to idle2.
		var cases = new (string name, bool flying, bool ani, Vector2 axis, string moved, string released)[]
		{
			("joystick", false, false, new Vector2(0, 0.3f), "walk", "idle2"),
			("Move_Turn_Joystick", false, false, new Vector2(0, -0.5f), "run", "idle2"),
			("joystick", false, false, new Vector2(0.9f, 0), "start", "idle2"),
			("Other", false, false, new Vector2(0, 0.8f), "start", "start"),
			("joystick", true, false, new Vector2(0, 0.8f), "Flying Mode", "Flying Mode"),
			("joystick", false, true, new Vector2(0, 0.8f), "start", "start"),
			("joystick", true, true, new Vector2(0, 0.3f), "Flying Mode", "Flying Mode"),
		};
		foreach (var c in cases)
		{
			HeroController.isFlying = c.flying; HeroController.aniControl = c.ani;
			joystick.name = c.name;
			// Resetting to start before each call means a row expecting start shows that On_Manual
			// played nothing.
			Anim(person).Play("start");
			joystick.On_Manual(c.axis);
			Assert.Equal(c.moved, Anim(person).CurrentState);
			Anim(person).Play("start");
			joystick.On_Manual(Vector2.zero);
			Assert.Equal(c.released, Anim(person).CurrentState);
		}

		// aniControl set true here must clear itself between 0.9 s and 1.1 s later, which the two
		// runs bracket.
		HeroController.isFlying = false; HeroController.aniControl = true;
		Host.Run(0.9f);
		Assert.True(HeroController.aniControl);
		Host.Run(0.2f);
		Assert.False(HeroController.aniControl);
		// With lifeEnd set, one step switches the person to death.
		herohealth.lifeEnd = true;
		Host.Step();
		Assert.Equal("death", Anim(person).CurrentState);
		// With the component disabled, joystick input no longer changes the state, so death stays.
		events.enabled = false;
		joystick.On_Manual(new Vector2(0, 0.8f));
		Assert.Equal("death", Anim(person).CurrentState);
		// Restored so later tests start with the hero alive.
		herohealth.lifeEnd = false;
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Mainscenehero_PushesThingsAlongItsFacing()
	{
		GameObject hero = null, thing = null, other = null;
		Build(() =>
		{
			hero = Obj("Hero"); Add<CharacterController>(hero); Add<mainscenehero>(hero);
			// The hero faces +x. The crate carries the things tag and ends up along that facing.
			// The wall has no tag, sits along +z, and must stay still.
			hero.transform.rotation = Quaternion.LookRotation(Vector3.right);
			thing = Box("Crate", new Vector3(9, 0, 0), "things"); Add<Rigidbody>(thing);
			other = Box("Wall", new Vector3(-9, 0, 0)); Add<Rigidbody>(other);
		});
		// The first step runs with both boxes 9 m away. They are then moved within 0.8 m of the
		// hero for the second step.
		Host.Step();
		thing.transform.position = new Vector3(0.8f, 0, 0);
		other.transform.position = new Vector3(0, 0, 0.8f);
		Host.Step();
		// Expected crate velocity is 100/60, about 1.667 along +x, within 0.02.
		Near(new Vector3(100f / 60f, 0, 0), thing.GetComponent<Rigidbody>().velocity, tolerance: 0.02f);
		Assert.Equal(Vector3.zero, other.GetComponent<Rigidbody>().velocity);
		Assert.Empty(Host.Errors);
	}
}

public class HeroCombatTests : SceneTest
{
	/// <summary>
	/// Limb field names on both hero scripts. Hero parents each limb 0.8 ahead, and the attack
	/// tests check which limb colliders turn on.
	/// </summary>
	static readonly string[] Limbs = { "rightpunch", "leftpunch", "rightkick", "leftkick" };

	/// <summary>
	/// The hero (Animator with the attack states tagged Action, kinematic Rigidbody, CharacterController,
	/// CapsuleCollider) with a HeroController or HeroController1 whose objects Script makes: fists and feet are
	/// its children 0.8 ahead (a small CapsuleCollider, off, and an AudioSource), btns has 8 children, EyeLasers
	/// a TargetDefiner (off) and two LineRenderers (off). The MainCamera has herohealth (off); the maincamera2 rig records.
	/// </summary>
	static MonoBehaviour Hero(Type type, out GameObject hero)
	{
		hero = Obj("Hero", null, "Player");
		Animator a = Add<Animator>(hero);
		// Attack states are tagged Action. The damage test shows that a punch only hurts while the
		// animator is in such a state.
		foreach (string s in new[] { "punch", "attack1", "attack2", "attack4", "Fly" }) a.StateTags[s] = "Action";
		Add<Rigidbody>(hero).isKinematic = true;
		Add<CharacterController>(hero);
		Add<CapsuleCollider>(hero);
		// Script adds the hero script and the objects its fields refer to. Get then returns those
		// objects by field name.
		MonoBehaviour h = Script(hero, type);
		foreach (string l in Limbs)
		{
			GameObject g = Get(h, l);
			g.transform.SetParent(hero.transform, false);
			g.transform.localPosition = new Vector3(0, 0, 0.8f);
			// Limb colliders start disabled. Pressing an attack button is what enables the
			// matching limb's collider.
			var c = Add<CapsuleCollider>(g); c.radius = 0.2f; c.height = 0.4f; c.enabled = false;
			Add<AudioSource>(g);
		}
		// Eight buttons sit under btns. The flight test expects only child 6 shown while flying
		// and the reverse after landing.
		for (int i = 0; i < 8; i++) Obj("b" + i, Get(h, "btns"));
		GameObject eyes = Get(h, "EyeLasers");
		Add<TargetDefiner>(eyes).enabled = false;
		for (int i = 0; i < 2; i++) Add<LineRenderer>(Obj("Laser", eyes)).enabled = false;
		// Set through reflection because HeroController and HeroController1 share the field name
		// but not a type.
		type.GetField("KilledEnemies").SetValue(h, Add<Text>(Obj("Kills")));
		// herohealth sits disabled on the dialog camera, and the damage test reads its lifecount.
		Add<herohealth>(Dialogs().gameObject).enabled = false;
		// CamRig records the messages it receives in Got, which the flight and attack tests
		// compare.
		Add<CamRig>(Obj("Rig", null, "maincamera2"));
		return h;
	}

	/// <summary>An enemy: box, Animator, AudioSource, NavMeshAgent (stops at 1.5), EnemyController (off, 6 lives); child 1 its voice.</summary>
	static GameObject Foe(string tag, Vector3 position)
	{
		// Children are Body first and Voice second, so the damage test can reach the voice through
		// GetChild(1).
		GameObject e = Box("Foe", position, tag);
		Add<Animator>(e); Add<AudioSource>(e);
		// The damage test places an attacker at 1.2, inside this distance, and at 1.6, outside it.
		Add<NavMeshAgent>(e).stoppingDistance = 1.5f;
		Obj("Body", e);
		Add<AudioSource>(Obj("Voice", e)).enabled = false;
		var ec = Add<EnemyController>(e);
		// Disabled so the enemy does not act on its own. Six lives give the counts checked below:
		// one punch leaves 5, and ten laser steps reach -4.
		ec.enabled = false; ec.enemylifecount = 6; ec.bloodparticles = Obj("Blood");
		return e;
	}

	static int Lives(GameObject foe) => foe.GetComponent<EnemyController>().enemylifecount;
	/// <summary>
	/// The rig is looked up by tag on each use, so it is the one built for the current test.
	/// </summary>
	static CamRig Rig => GameObject.FindWithTag("maincamera2").GetComponent<CamRig>();

	[Fact]
	public void HeroController_PunchHitsTheEnemyAndTheKillTargetCompletesTheLevel()
	{
		// At index 3, the kill-target table gives HeroController a target of 10 kills.
		Host.Load(3);
		GameObject hero = null, foe = null; HeroController h = null;
		Build(() => { h = (HeroController)Hero(typeof(HeroController), out hero); foe = Foe("Enemy", new Vector3(1.2f, 0, 0)); });
		Host.Step();
		// The foe is at +x, so the punch turns the hero to face it. The hit lands on the next
		// step.
		hero.SendMessage("punchBtn");
		Assert.Equal("punch", Anim(hero).CurrentState);
		Assert.True(hero.transform.forward.x > 0.99f);
		// The right fist, 0.8 ahead and now facing the foe at 1.2, hits once. Lives drop from 6 to
		// 5, hit plays, hitsound sounds and one Blood clone appears.
		Host.Step();
		Assert.Equal(5, Lives(foe));
		Assert.Equal("hit", Anim(foe).CurrentState);
		Assert.Equal("hitsound", Assert.Single(foe.GetComponent<AudioSource>().OneShots).name);
		Assert.Single(Clones("Blood"));

		// Setting the static count to the index-3 target of 10 updates the kill text and hides the
		// controls. After about 2 s the success dialog opens and time stops.
		HeroController.KilledEnemyCount = 10;
		Host.Run(0.1f);
		Assert.Equal("10", h.KilledEnemies.text);
		Assert.False(h.btns.activeSelf || h.joysticks.activeSelf || h.pasuebtn.activeSelf);
		Host.Run(2f);
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().success.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Clones("Blood"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AttackButtons_PlayTheirStateFaceTheEnemyInRangeAndArmTheirLimbs()
	{
		// Each row holds the message sent to the hero, the animator state it plays, and the limbs
		// whose colliders it enables. Fly arms both feet.
		var buttons = new (string name, string state, string[] armed)[]
		{
			("punchBtn", "punch", new[] { "rightpunch" }), ("punchBtn2", "attack1", new[] { "leftpunch" }),
			("kickBtn", "attack2", new[] { "rightkick" }), ("kickBtn2", "attack4", new[] { "leftkick" }),
			("Fly", "Fly", new[] { "rightkick", "leftkick" }),
		};
		// Both controller types must behave the same for every button, and each pair reloads scene
		// 3.
		foreach (Type type in new[] { typeof(HeroController), typeof(HeroController1) })
			foreach (var b in buttons)
			{
				Host.Load(3);
				GameObject hero = null, gone = null; MonoBehaviour h = null;
				// There are three foes: a BEnemy 1.2 behind, an Enemy 3 to the side, and an Enemy
				// 5 ahead that is destroyed after the first step. The hero must turn to -z toward
				// the BEnemy, and the destroyed foe must raise no error.
				Build(() => { h = Hero(type, out hero); Foe("BEnemy", new Vector3(0, 0, -1.2f)); Foe("Enemy", new Vector3(3, 0, 0)); gone = Foe("Enemy", new Vector3(0, 0, 5)); });
				Host.Step();
				UnityEngine.Object.Destroy(gone);
				Host.Step();
				// aniControl is cleared before the press, which must set it true again.
				type.GetField("aniControl").SetValue(null, false);
				hero.SendMessage(b.name);
				Assert.Equal(b.state, Anim(hero).CurrentState);
				Assert.True(hero.transform.forward.z < -0.99f, type.Name + "." + b.name + " faces " + hero.transform.forward);
				foreach (string l in Limbs) Assert.Equal(b.armed.Contains(l), Get(h, l).GetComponent<CapsuleCollider>().enabled);
				// The punch sound plays once, from the last armed limb (leftkick for Fly).
				Assert.Equal("punchsound", Assert.Single(Get(h, b.armed.Last()).GetComponent<AudioSource>().OneShots).name);
				Assert.True((bool)type.GetField("aniControl").GetValue(null));
				Assert.Empty(Host.Errors);
			}
	}

	[Fact]
	public void HeroController_TakesDamageFromAttackersInRangeAndDealsItOnlyInAction()
	{
		Host.Load(5);
		GameObject hero = null, foe = null;
		Build(() => { Hero(typeof(HeroController), out hero); foe = Foe("Enemy", new Vector3(0, 0, 1.2f)); });
		herohealth health = GameObject.FindWithTag("MainCamera").GetComponent<herohealth>();
		Host.Step();
		// Only an enemy in its attack state hurts. One second of it leaves lifecount near 0.995,
		// sets isReact on the hero and enables the foe's voice.
		Anim(foe).Play("attack");
		Host.Run(1f);
		Assert.InRange(health.lifecount, 0.9949f, 0.9951f);
		Assert.True(Anim(hero).GetBool("isReact"));
		Assert.True(foe.transform.GetChild(1).GetComponent<AudioSource>().enabled);

		// At 1.6 the same attack costs nothing more.
		foe.transform.position = new Vector3(0, 0, 1.6f);
		Host.Run(1f);
		Assert.InRange(health.lifecount, 0.9949f, 0.9951f);

		foe.transform.position = new Vector3(0, 0, 1.2f);
		Anim(foe).Play("idle");
		// Pressing punch and then forcing idle leaves the limb armed but the animator out of any
		// Action state, so the hit does not count and lives stay at 6.
		hero.SendMessage("punchBtn");
		Anim(hero).Play("idle");
		Host.Step();
		Assert.Equal(6, Lives(foe));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KillTargets_OfEachIndexCompleteTheLevelOrOpenTheGunStage()
	{
		// Each row holds the controller type, the scene index, the kill count that triggers the
		// outcome, and whether that outcome is the gun stage instead of completion. Index 15
		// appears twice for HeroController: 15 kills opens the gun stage and 30 completes the
		// level.
		var targets = new (Type type, int index, int kills, bool gun)[]
		{
			(typeof(HeroController), 3, 10, false), (typeof(HeroController), 4, 13, false), (typeof(HeroController), 6, 15, true),
			(typeof(HeroController), 7, 17, false), (typeof(HeroController), 8, 23, false), (typeof(HeroController), 9, 20, true),
			(typeof(HeroController), 10, 23, false), (typeof(HeroController), 12, 25, false), (typeof(HeroController), 13, 27, false),
			(typeof(HeroController), 15, 15, true), (typeof(HeroController), 15, 30, false), (typeof(HeroController), 16, 35, false),
			(typeof(HeroController1), 3, 10, false), (typeof(HeroController1), 4, 3, false), (typeof(HeroController1), 5, 15, false),
			(typeof(HeroController1), 6, 20, false), (typeof(HeroController1), 8, 23, false), (typeof(HeroController1), 9, 25, false),
			(typeof(HeroController1), 11, 27, false), (typeof(HeroController1), 12, 30, false), (typeof(HeroController1), 13, 35, false),
			(typeof(HeroController1), 15, 40, false), (typeof(HeroController1), 16, 45, false),
		};
		foreach (var t in targets)
		{
			Host.Load(t.index);
			MonoBehaviour h = null;
			Build(() => h = Hero(t.type, out _));
			// The gun objects start hidden so the test can see the gun stage turn them on.
			foreach (string g in new[] { "gunpick", "gunleft", "raycube" }) Get(h, g).SetActive(false);
			Host.Step();
			FieldInfo kills = t.type.GetField("KilledEnemyCount");
			// One kill short of the target nothing happens: btns stays shown and the gun pickup
			// stays hidden.
			kills.SetValue(null, t.kills - 1);
			Host.Run(0.1f);
			// Running is sampled so that reaching the target must raise it by exactly one.
			int running = Running(h);
			string at = t.type.Name + " on " + t.index;
			Assert.True(Get(h, "btns").activeSelf && !(t.gun && Get(h, "gunpick").activeSelf), at);
			kills.SetValue(null, t.kills);
			Host.Run(0.1f);
			// Completion hides btns, while the gun stage keeps them shown.
			Assert.True(t.gun ? Get(h, "btns").activeSelf : !Get(h, "btns").activeSelf, at);
			Assert.True(running + 1 == Running(h), at);
			if (!t.gun) continue;
			Assert.True(Get(h, "gunpick").activeSelf && Get(h, "gunleft").activeSelf && Get(h, "raycube").activeSelf, at);
			// Four seconds into the gun stage, gundestination is inactive.
			Host.Run(4f);
			Assert.False(Get(h, "gundestination").activeSelf, at);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HeroController_PicksUpCashSitsOnTheBombChairAndStopsTraffic()
	{
		// The cash, chair and traffic boxes all touch the hero from the start, so two steps are
		// enough for every contact.
		Host.Load(5);
		GameObject hero = null, cash = null, car = null;
		Build(() =>
		{
			Hero(typeof(HeroController), out hero);
			cash = Box("Cash", new Vector3(0, 0, 0.6f), "Cash"); Add<AudioSource>(cash);
			Box("Chair", new Vector3(0.6f, 0, 0), "chair");
			car = Box("Car", new Vector3(-0.6f, 0, 0), "traffic"); Add<CharterScript>(car);
		});
		Host.Step(2);
		// After the pickup, TotalCash reads 100 and the cash object is destroyed.
		Assert.Equal(100, HeroController.TotalCash);
		Assert.True(cash == null);
		Assert.True(HeroController.isBomb);
		Assert.False(car.GetComponent<CharterScript>().enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FlyGirl_LiftsTheHeroSwapsTheButtonsAndTheGroundLandsIt()
	{
		Host.Load(5);
		GameObject hero = null; HeroController h = null;
		Build(() => h = (HeroController)Hero(typeof(HeroController), out hero));
		// cashbar starts hidden so that flight must be what shows it.
		h.cashbar.SetActive(false);
		Host.Step();
		// Fly_Girl sets isFlying, plays Flying Mode, raises the hero to y = 10 and leaves only
		// btns child 6 active.
		hero.SendMessage("Fly_Girl");
		Assert.True(HeroController.isFlying);
		Assert.Equal("Flying Mode", Anim(hero).CurrentState);
		Assert.Equal(10f, hero.transform.position.y);
		Assert.True(h.cashbar.activeSelf);
		for (int i = 0; i < 8; i++) Assert.Equal(i == 6, h.btns.transform.GetChild(i).gameObject.activeSelf);

		// A ground-tagged box at the hero's position lands it: it plays idle, cashbar hides and
		// the buttons swap back.
		Box("Ground", hero.transform.position, "ground");
		Host.Step();
		Assert.False(HeroController.isFlying);
		Assert.Equal("idle", Anim(hero).CurrentState);
		Assert.False(h.cashbar.activeSelf);
		for (int i = 0; i < 8; i++) Assert.Equal(i != 6, h.btns.transform.GetChild(i).gameObject.activeSelf);
		// The recorded sequence covers lift-off, landing and both CamChange calls, in order.
		hero.SendMessage("CamChange");
		hero.SendMessage("CamChange");
		Assert.Equal(new[] { "f_herofly", "SetTar2", "f_herostart", "f_herofly" }, Rig.Got);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BFire_TurnsTheEyeLaserOnForASecondAndItBurnsTheEnemyAhead()
	{
		Host.Load(5);
		GameObject hero = null, foe = null; HeroController h = null;
		Build(() =>
		{
			h = (HeroController)Hero(typeof(HeroController), out hero);
			foe = Foe("Enemy", new Vector3(0, 0, 3));
			TargetDefiner laser = h.EyeLasers.GetComponent<TargetDefiner>();
			// The laser's hit effects and sound are set so the test can count the Fire clones
			// parented to the foe.
			laser.bullethit = Obj("Spark"); laser.firehit = Obj("Fire"); laser.hitsound = new AudioClip("burn");
		});
		Host.Step();
		// B_Fire sets iseyeslaser and enables the TargetDefiner and both LineRenderers.
		hero.SendMessage("B_Fire");
		Assert.True(HeroController.iseyeslaser);
		Assert.True(h.EyeLasers.GetComponent<TargetDefiner>().enabled);
		Assert.All(h.EyeLasers.GetComponentsInChildren<LineRenderer>(), l => Assert.True(l.enabled));
		// Over ten steps with the foe 3 ahead, lives fall from 6 to -4, one per step, and each
		// step adds a Fire clone parented to the foe.
		Host.Step(10);
		Assert.Equal(-4, Lives(foe));
		Assert.Equal("hit", Anim(foe).CurrentState);
		Assert.Equal(10, Clones("Fire").Count(f => f.transform.parent == foe.transform));
		// After one second the laser switches off. Later steps leave lives unchanged, and the
		// Spark and Fire clones are gone.
		Host.Run(1f);
		Assert.False(HeroController.iseyeslaser);
		Assert.False(h.EyeLasers.GetComponent<TargetDefiner>().enabled);
		Assert.All(h.EyeLasers.GetComponentsInChildren<LineRenderer>(), l => Assert.False(l.enabled));
		int lives = Lives(foe);
		Host.Step(5);
		Assert.Equal(lives, Lives(foe));
		Assert.Empty(Clones("Spark"));
		Assert.Empty(Clones("Fire"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FinalDestination_HidesTheCarsThenStartsTheBombTimer()
	{
		Host.Load(9);
		GameObject hero = null; HeroController h = null; timedown1 bomb = null;
		Build(() =>
		{
			h = (HeroController)Hero(typeof(HeroController), out hero);
			// These are the components the door, shop and final-destination handlers act on.
			Add<Animator>(h.player);
			Add<AudioSource>(h.dummycarnew);
			Obj("cam", h.carcamera);
			for (int i = 0; i < 5; i++) { Obj("g" + i, h.greencar); Obj("v" + i, h.vehicle); }
			bomb = Script<timedown1>(GameObject.FindWithTag("MainCamera"));
			bomb.countdownText = Add<Text>(Obj("Clock")); bomb.player = null; bomb.enabled = false;
			Add<Animation>(h.gard); Add<Animation>(h.suitedman);
		});
		// Hidden at the start so the later checks can see them reappear.
		h.yellowcar.SetActive(false); h.dummycarnew.SetActive(false);
		Host.Step();
		// Three triggers at the hero's position fire together in one step.
		Box("Door", hero.transform.position, "door", trigger: true);
		GameObject shop = Box("Shop", hero.transform.position, "shop", trigger: true);
		Box("End", hero.transform.position, "finaldesti", trigger: true);
		Host.Step();
		Assert.Equal("sluit", h.gard.GetComponent<Animation>().CurrentClip);
		Assert.Equal("talking", h.suitedman.GetComponent<Animation>().CurrentClip);
		Assert.False(h.carcamera.transform.GetChild(0).gameObject.activeSelf || h.redcar.activeSelf);
		// Only green car 4 stays shown, and all five vehicles hide.
		for (int i = 0; i < 5; i++) Assert.Equal(i == 4, h.greencar.transform.GetChild(i).gameObject.activeSelf);
		for (int i = 0; i < 5; i++) Assert.False(h.vehicle.transform.GetChild(i).gameObject.activeSelf);
		Assert.Equal("Gun Left", Anim(h.player).CurrentState);
		// Moving the shop trigger away returns suitedman to idle.
		shop.transform.position = new Vector3(50, 0, 0);
		Host.Step();
		Assert.Equal("idle", h.suitedman.GetComponent<Animation>().CurrentClip);

		// After three seconds the cars reappear, green car 3 shows, the dummy car plays its sound,
		// the player idles and the bomb timer is enabled. Three seconds later yellowcar hides
		// again.
		Host.Run(3f);
		Assert.True(h.redcar.activeSelf && h.Pcar.activeSelf && h.yellowcar.activeSelf && h.dummycarnew.activeSelf);
		Assert.True(h.greencar.transform.GetChild(3).gameObject.activeSelf);
		Assert.True(h.dummycarnew.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("idle", Anim(h.player).CurrentState);
		Assert.True(bomb.enabled);
		Host.Run(3f);
		Assert.False(h.yellowcar.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HeroAttackController_ThreePunchesInReachKillEnemy1()
	{
		// The static counter is reset. The first punch is out of reach and must leave it at 0.
		HeroAttackController.EnemyCounter1 = 0;
		GameObject hero = null, foe = null; HeroAttackController h = null;
		Build(() =>
		{
			hero = Obj("Hero"); Add<Animation>(hero); Add<AudioSource>(hero);
			h = Script<HeroAttackController>(hero);
			foe = Box("Enemy1", new Vector3(0, 0, 3), "Enemy"); Add<CharacterController>(foe); Add<Animation>(foe);
			for (int i = 0; i < 3; i++) Add<MeshRenderer>(Obj("Part" + i, foe));
			h.Enemy1 = foe;
			Add<CamRig>(Obj("Rig", null, "maincamera2"));
		});
		Host.Step();
		// A press hides both buttons and plays punch. The buttons return within 0.1 s.
		hero.SendMessage("PunchBtnPress");
		Assert.False(h.PunchBtn.activeSelf || h.KickBtn.activeSelf);
		Assert.Equal("punch", hero.GetComponent<Animation>().CurrentClip);
		Host.Run(0.1f);
		Assert.True(h.PunchBtn.activeSelf && h.KickBtn.activeSelf);
		Assert.Equal(0, HeroAttackController.EnemyCounter1);

		// Within reach, each of three punches 2.8 s apart swaps the material of part i, one part
		// per hit.
		foe.transform.position = new Vector3(0, 0, 0.8f);
		for (int i = 0; i < 3; i++)
		{
			hero.SendMessage("PunchBtnPress");
			Host.Run(2.8f);
			Assert.Equal(h.theNewMaterial, foe.transform.GetChild(i).GetComponent<Renderer>().material);
		}
		// After the third hit the foe is tagged Killed, its colliders are off and death plays.
		// SetTar2 was sent once per hit, and the foe is destroyed 4 s later.
		Assert.Equal("Killed", foe.tag);
		Assert.False(foe.GetComponent<BoxCollider>().enabled || foe.GetComponent<CharacterController>().enabled);
		Assert.Equal("death", foe.GetComponent<Animation>().CurrentClip);
		Assert.Equal(3, Rig.Got.Count(m => m == "SetTar2"));
		Host.Run(4f);
		Assert.True(foe == null);

		// Kick plays kick and hides the punch button, which is back by 1.1 s.
		hero.SendMessage("KickBtnPress");
		Assert.Equal("kick", hero.GetComponent<Animation>().CurrentClip);
		Assert.False(h.PunchBtn.activeSelf);
		Host.Run(1.1f);
		Assert.True(h.PunchBtn.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AttackAndCollision_PrintWhatTheyTouch()
	{
		Build(() =>
		{
			// A sits at the origin and B at x = 10. Each logs its own line on contact.
			GameObject a = Obj("A"); Add<CharacterController>(a); Add<attack>(a);
			GameObject b = At("B", new Vector3(10, 0, 0)); Add<CharacterController>(b); Add<collision>(b);
		});
		Host.Step();
		// An enemy-tagged box goes at A. A trigger named Cube22 and a carcollide-tagged box go at
		// B.
		Box("Foe", Vector3.zero, "enemy");
		Box("Cube22", new Vector3(10, 0, 0), trigger: true);
		Box("Car", new Vector3(10, 0, 0), "carcollide");
		Host.Step();
		// A's line appears once. B's line appears twice, matching the two boxes placed at it.
		Assert.Equal(1, Host.Log.Count(l => l == "enemy ganjaa"));
		Assert.Equal(2, Host.Log.Count(l => l == "sssssssssssssssssssssssssssssss"));
		Assert.Empty(Host.Errors);
	}
}

public class HeroShootingTests : SceneTest
{
	/// <summary>A target of the hero's gun: box, Animator, MapMarker, charterscript3; child 0 holds the parts.</summary>
	static GameObject Target(string tag, int parts)
	{
		// Targets start 9 m away along +x, clear of the gun at the origin.
		GameObject t = Box(tag, new Vector3(9, 0, 0), tag);
		Add<Animator>(t); Add<MapMarker>(t); Add<charterscript3>(t);
		GameObject body = Obj("Body", t);
		for (int i = 0; i < parts; i++) Add<MeshRenderer>(Obj("Part" + i, body));
		return t;
	}

	static void Shoot(GameObject target)
	{
		// One step overlapping the gun and one step back away from it, so each call is a separate
		// contact.
		target.transform.position = Vector3.zero;
		Host.Step();
		target.transform.position = new Vector3(9, 0, 0);
		Host.Step();
	}

	static fireController1 Gun()
	{
		// The gun is a rigid box at the origin, which is where Shoot moves targets.
		GameObject g = Box("Gun", Vector3.zero, rigid: true);
		Add<AudioSource>(g);
		var gun = Script<fireController1>(g);
		// The missile prefab carries Bullet. The muzzle sits 1 ahead on z.
		gun.Missile = Host.Prefab("Missile", typeof(Bullet));
		gun.bulletPos = At("Muzzle", new Vector3(0, 0, 1), g).transform;
		return gun;
	}

	[Fact]
	public void FireController1_FiresAMissileThatFliesTwoSecondsAndAnEnemyDiesOnItsThirdHit()
	{
		// The static fire flag and kill counters are reset before building.
		fireController1.isBulletFired = false; fireController1.enemyLifeCount = 0; TimeController1.enemyCounter = 0;
		fireController1 gun = null; GameObject enemy = null;
		GameObject other = null;
		Build(() => { gun = Gun(); enemy = Target("Enemy", 2); other = Target("Enemy", 2); });
		Host.Step();
		// Raising isBulletFired fires once: the flag clears, and one effect2 clone, one shotSound
		// and one Missile appear.
		fireController1.isBulletFired = true;
		Host.Step();
		Assert.False(fireController1.isBulletFired);
		Assert.Single(Clones("effect2"));
		Assert.Equal("shotSound", Assert.Single(gun.GetComponent<AudioSource>().OneShots).name);
		GameObject missile = Assert.Single(Clones("Missile"));
		// After 1 s the missile is near z = 1.8, which is 0.8 past the muzzle. It is gone by 2.1
		// s.
		Host.Run(1f);
		Near(new Vector3(0, 0, 1.8f), missile.transform.position, tolerance: 0.02f);
		Host.Run(1.1f);
		Assert.True(missile == null);

		// The other enemy is hit once first. The first enemy still takes two non-fatal hits and
		// dies on its third.
		Shoot(other);
		for (int hit = 0; hit < 2; hit++)
		{
			Shoot(enemy);
			// Each non-fatal hit swaps part number hit to the new material, plays attack and sets
			// isReacting.
			Assert.Equal(gun.newMaterial, Part(enemy, hit));
			Assert.Equal("attack", Anim(enemy).CurrentState);
			Assert.True(fireController1.isReacting);
		}
		// The third hit kills: enemyCounter becomes 1, enemyLifeCount returns to 0, body, collider
		// and map marker go off, run plays and four effect clones exist. The enemy is destroyed
		// within 4 s.
		Shoot(enemy);
		Assert.Equal(1, TimeController1.enemyCounter);
		Assert.Equal(0, fireController1.enemyLifeCount);
		Assert.False(enemy.transform.GetChild(0).gameObject.activeSelf || enemy.GetComponent<BoxCollider>().enabled);
		Assert.False(enemy.GetComponent<MapMarker>().isActive || enemy.GetComponent<MapMarker>().enabled);
		Assert.Equal("run", Anim(enemy).CurrentState);
		Assert.Equal(4, Clones("effect").Length);
		Host.Run(4f);
		Assert.True(enemy == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FireController1_ABossTakesFiveHitsOnItsPartsAndDiesOnTheSixth()
	{
		fireController1.isBulletFired = false; fireController1.enemyLifeCount = 0; TimeController1.enemyCounter = 0;
		fireController1 gun = null; GameObject boss = null;
		Build(() => { gun = Gun(); boss = Target("Boss", 5); });
		Host.Step();
		// The five parts take the new material one per hit, in order, and the next part is still
		// untouched after each hit.
		for (int hit = 0; hit < 5; hit++)
		{
			Shoot(boss);
			Assert.Equal(gun.newMaterial, Part(boss, hit));
			if (hit < 4) Assert.NotEqual(gun.newMaterial, Part(boss, hit + 1));
		}
		Assert.True(boss.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0, TimeController1.enemyCounter);
		// The sixth hit kills and counts once in enemyCounter.
		Shoot(boss);
		Assert.Equal(1, TimeController1.enemyCounter);
		Assert.False(boss.transform.GetChild(0).gameObject.activeSelf || boss.GetComponent<charterscript3>().enabled);
		Assert.False(boss.GetComponent<MapMarker>().isActive || boss.GetComponent<BoxCollider>().enabled);
		Assert.Equal("run", Anim(boss).CurrentState);
		Host.Run(4f);
		Assert.True(boss == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DestroyOnCollision_FliesToTheTargetPointAndDiesOnTheFirstHit()
	{
		// The static target point is set before the shell is built.
		destroyOnCollision.targetPoint = new Vector3(40, 0, 0);
		GameObject shell = null;
		Build(() =>
		{
			shell = Box("Shell", Vector3.zero, rigid: true); Add<destroyOnCollision>(shell);
			Box("Wall", new Vector3(30, 0, 0));
		});
		// The shell moves 0 to 15 to 30, reaching the wall at x = 30, and the third step destroys
		// it.
		Host.Step();
		Assert.Equal(new Vector3(15, 0, 0), shell.transform.position);
		Host.Step();
		Assert.Equal(new Vector3(30, 0, 0), shell.transform.position);
		Host.Step();
		Assert.True(shell == null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Playerscript_KillsEnemiesOnItsFourRaysAndFireareaCountsThem()
	{
		Host.Load(3);
		TextMesh count = null; GameObject[] foes = null; GameObject far = null;
		Build(() =>
		{
			Add<playerscript>(Obj("Player"));
			firearea area = Add<firearea>(Obj("Area")); count = area.count = Add<TextMesh>(Obj("Count"));
			// Four foes sit 3 m away along ±z and ±x. The far one at 6 m along +z must stay
			// untouched.
			foes = new[] { new Vector3(0, 0, 3), new Vector3(0, 0, -3), new Vector3(-3, 0, 0), new Vector3(3, 0, 0) }.Select(p =>
			{
				GameObject e = Box("Foe", p, "enemy"); Add<Animation>(e); Add<CharterScript>(e);
				// Five Life children. Killing a foe leaves only Life3 shown, and for the last foe
				// that child hides within 2 s.
				for (int i = 0; i < 5; i++) Obj("Life" + i, e);
				return e;
			}).ToArray();
			far = Box("Far", new Vector3(0, 0, 6), "enemy");
		});
		Host.Step(2);
		// The static counter counts the four kills, and its text shows the same number.
		Assert.Equal(4, firearea.counter);
		Assert.Equal("4", count.text);
		foreach (GameObject e in foes)
		{
			Assert.False(e.GetComponent<BoxCollider>().enabled || e.GetComponent<CharterScript>().enabled);
			Assert.Equal("death", e.GetComponent<Animation>().CurrentClip);
			for (int i = 0; i < 5; i++) Assert.Equal(i == 3, e.transform.GetChild(i).gameObject.activeSelf);
		}
		Assert.True(far.GetComponent<BoxCollider>().enabled);
		Host.Run(2f);
		Assert.False(foes[3].transform.GetChild(3).gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Firearea_ShowsTheCounterOnlyOnItsLevels()
	{
		// Of these indices, only 4 and 12 leave the counter text empty.
		foreach (int index in new[] { 3, 4, 7, 10, 11, 12, 15 })
		{
			Host.Load(index);
			TextMesh count = null;
			Build(() => count = Add<firearea>(Obj("Area")).count = Add<TextMesh>(Obj("Count")));
			Host.Step();
			// The static counter is set after the first step, so the next step must copy it into
			// the text.
			firearea.counter = 7;
			Host.Step();
			Assert.Equal(index == 4 || index == 12 ? "" : "7", count.text);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Sphereray_CountsTheFirstTankItsRaysMeet()
	{
		GameObject target = null;
		Build(() => { Add<sphereray>(Obj("Shell")); target = Box("T", new Vector3(0, 0, 9)); Obj("Smoke", target).SetActive(false); });
		Host.Step();
		// Ahead at 1.5, tank2 (tagged tank), tank3 and tank4 raise enemy1, enemy2 and enemy3, and
		// tank4 also raises countertank4. Behind at -1.5, each tankN raises only countertankN. A
		// ground-tagged rock and a target at 2.6 count nothing.
		var cases = new (string name, string tag, float z, int[] counts)[]
		{
			// counts: enemy1, enemy2, enemy3, countertank2..6
			("tank2", "tank", 1.5f, new[] { 1, 0, 0, 0, 0, 0, 0, 0 }),
			("tank3", "Untagged", 1.5f, new[] { 0, 1, 0, 0, 0, 0, 0, 0 }),
			("tank4", "Untagged", 1.5f, new[] { 0, 0, 1, 0, 0, 1, 0, 0 }),
			("rock", "ground", 1.5f, new[] { 0, 0, 0, 0, 0, 0, 0, 0 }),
			("tank2", "Untagged", -1.5f, new[] { 0, 0, 0, 1, 0, 0, 0, 0 }),
			("tank3", "Untagged", -1.5f, new[] { 0, 0, 0, 0, 1, 0, 0, 0 }),
			("tank4", "Untagged", -1.5f, new[] { 0, 0, 0, 0, 0, 1, 0, 0 }),
			("tank5", "Untagged", -1.5f, new[] { 0, 0, 0, 0, 0, 0, 1, 0 }),
			("tank6", "Untagged", -1.5f, new[] { 0, 0, 0, 0, 0, 0, 0, 1 }),
			("tank2", "Untagged", 2.6f, new[] { 0, 0, 0, 0, 0, 0, 0, 0 }),
		};
		foreach (var c in cases)
		{
			// All counters and chunksstop are static, so each row resets them.
			sphereray.enemy1 = sphereray.enemy2 = sphereray.enemy3 = 0;
			sphereray.countertank2 = sphereray.countertank3 = sphereray.countertank4 = sphereray.countertank5 = sphereray.countertank6 = 0;
			sphereray.chunksstop = false;
			target.name = c.name; target.tag = c.tag;
			target.transform.position = new Vector3(0, 0, c.z);
			Host.Step(2);
			Assert.Equal(c.counts, new[] { sphereray.enemy1, sphereray.enemy2, sphereray.enemy3, sphereray.countertank2,
				sphereray.countertank3, sphereray.countertank4, sphereray.countertank5, sphereray.countertank6 });
			Assert.Equal(c.counts.Sum() > 0, sphereray.chunksstop);
		}
		// The Smoke child, hidden at build, is active once the rows have run.
		Assert.True(target.transform.GetChild(0).gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}
}

public class HeroLevelMechanicsTests : SceneTest
{
	/// <summary>The climbing hero (CharacterController, Animation, AudioSource, animationsControl); all its enemies hidden; MainCamera has JoystickEvent.</summary>
	static animationsControl Climber(out GameObject hero)
	{
		hero = Obj("Hero");
		Add<CharacterController>(hero); Add<Animation>(hero); Add<AudioSource>(hero);
		var c = Script<animationsControl>(hero);
		c.MainCamera = Dialogs().gameObject;
		Add<JoystickEvent>(c.MainCamera);
		// Enemies 1 to 10 start hidden so the alarm tests can see which ones it wakes.
		for (int i = 1; i <= 10; i++) Get(c, "Enemy" + i).SetActive(false);
		return c;
	}

	static string Clip(GameObject g) => g.GetComponent<Animation>().CurrentClip;

	[Fact]
	public void AnimationsControl_TheAlarmWakesTheEnemiesAndBlinksItsWarning()
	{
		Host.Load(4);
		GameObject hero = null; animationsControl c = null;
		Build(() => c = Climber(out hero));
		// warningsound starts hidden so the alarm must be what shows it.
		c.warningsound.SetActive(false);
		Host.Step();
		// On the next step the alarm trigger sets alarmOn, hides itself, shows the warning and its
		// sound, wakes enemies 2 to 4 and hides the fakes.
		GameObject alarm = Box("alarm", Vector3.zero, trigger: true);
		Host.Step();
		Assert.True(animationsControl.alarmOn);
		Assert.False(alarm.activeSelf);
		Assert.True(c.warningsound.activeSelf && c.warning.activeSelf);
		Assert.True(c.Enemy2.activeSelf && c.Enemy3.activeSelf && c.Enemy4.activeSelf);
		Assert.False(c.Enemy1fake.activeSelf || c.Enemy2fake.activeSelf || c.Enemy3fake.activeSelf);
		ShowsAfter(c.warning, 0.3f, 0.5f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnimationsControl_TheAlarmWakesTheEnemiesOfEachIndex()
	{
		// For each index, the Enemy numbers the alarm shows. Only index 3 shows Enemy1fake, and
		// only index 15 leaves the alarm object active.
		var woken = new (int index, int[] enemies)[]
		{
			(3, new int[0]), (4, new[] { 2, 3, 4 }), (5, new[] { 2, 3, 4, 5 }), (9, new[] { 2, 3, 4, 5, 6, 7 }),
			(10, new[] { 2, 3, 4, 5, 6, 7 }), (15, new[] { 1, 4, 5, 8 }),
		};
		foreach (var w in woken)
		{
			Host.Load(w.index);
			animationsControl c = null;
			Build(() => c = Climber(out _));
			Host.Step();
			Box("alarm", Vector3.zero, trigger: true);
			Host.Step();
			for (int i = 1; i <= 10; i++) Assert.True(w.enemies.Contains(i) == Get(c, "Enemy" + i).activeSelf, w.index + ": Enemy" + i);
			Assert.Equal(w.index == 3, c.Enemy1fake.activeSelf);
			Assert.Equal(w.index != 15, c.alarm.activeSelf);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnimationsControl_ClimbsOntoTheRoofAndFallingToTheFloorThereKills()
	{
		Host.Load(3);
		GameObject hero = null; animationsControl c = null;
		Build(() => c = Climber(out hero));
		// climb1Position is where the climb trigger places the hero.
		c.climb1Position.transform.position = new Vector3(0, 5, 0);
		Host.Step();
		// The climbup1 trigger sets climb, moves the hero to (0, 5, 0), plays idle and swaps
		// joystickorg and the buttons for joystickup.
		GameObject climb = Box("climbup1", Vector3.zero, trigger: true);
		Host.Step();
		Assert.True(animationsControl.climb);
		Assert.Equal(new Vector3(0, 5, 0), hero.transform.position);
		Assert.Equal("idle", Clip(hero));
		Assert.False(climb.activeSelf || c.joystickorg.activeSelf || c.buttons.activeSelf);
		Assert.True(c.joystickup.activeSelf);

		// Wall1 ends the climb. The hero moves 1.5 across and 1.5 up to (1.5, 6.5, 0) and plays
		// jumpStand, and joystickfake gives way to joystickorg after 0.6 s.
		GameObject wall = Box("Wall1", hero.transform.position, trigger: true);
		Host.Step();
		Assert.False(animationsControl.climb || wall.activeSelf || c.joystickup.activeSelf);
		Assert.Equal(new Vector3(1.5f, 6.5f, 0), hero.transform.position);
		Assert.Equal("jumpStand", Clip(hero));
		Assert.True(c.joystickfake.activeSelf && c.buttons.activeSelf);
		Host.Run(0.6f);
		Assert.False(c.joystickfake.activeSelf);
		Assert.True(c.joystickorg.activeSelf);

		// The floor reached from the roof kills: controls and JoystickEvent go off, dieforward
		// plays, and fall, fall, deathsound sound within 0.3 s.
		Box("Floor", hero.transform.position, "floor");
		Host.Step();
		Assert.False(c.buttons.activeSelf || c.joystickorg.activeSelf || c.MainCamera.GetComponent<JoystickEvent>().enabled);
		Assert.Equal("dieforward", Clip(hero));
		Host.Run(0.3f);
		Assert.Equal(new[] { "fall", "fall", "deathsound" }, hero.GetComponent<AudioSource>().OneShots.Select(a => a.name));
		// A later crate contact must not bring the buttons back. The failed dialog opens within 5
		// s.
		Box("Crate", hero.transform.position);
		Host.Step();
		Assert.False(c.buttons.activeSelf);
		Host.Run(5f);
		Assert.True(c.MainCamera.GetComponent<GameDialogs>().failed.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnimationsControl_TheFloorKillsOnlyOnTheRoofAndWaterHidesTheButtons()
	{
		// Each row holds the index, the wall trigger crossed before the floor, and whether the
		// floor kills. With no wall, index 15 dies and index 3 does not. Wall2 on 15 saves the
		// hero, while Wall1 on 3 kills.
		var cases = new (int index, string wall, bool dies)[] { (15, null, true), (3, null, false), (15, "Wall2", false), (3, "Wall1", true) };
		foreach (var k in cases)
		{
			Host.Load(k.index);
			GameObject hero = null; animationsControl c = null;
			Build(() => c = Climber(out hero));
			Host.Step();
			// Water sets animwater and hides the buttons. The floor clears animwater afterwards.
			Box("Water", Vector3.zero, "Water");
			Host.Step();
			Assert.True(animationsControl.animwater);
			Assert.False(c.buttons.activeSelf);
			if (k.wall != null) { Box(k.wall, hero.transform.position, trigger: true); Host.Step(); }
			Box("Floor", hero.transform.position, "floor");
			Host.Step();
			Assert.False(animationsControl.animwater);
			Assert.Equal(k.dies, !c.buttons.activeSelf);
			Assert.Equal(k.dies, Clip(hero) == "dieforward");
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Front_TheTruckOverItsDestinationWins()
	{
		Front truck = null; GameDialogs d = null;
		Build(() =>
		{
			d = Dialogs();
			// The truck starts 3 above the truckdesti box.
			truck = Script<Front>(At("Truck", new Vector3(0, 3, 0)));
			Box("Goal", Vector3.zero, "truckdesti");
		});
		// Within two steps both joysticks hide, success opens and no interstitial line is logged.
		Host.Step(2);
		Assert.False(truck.joy1.activeSelf || truck.joy2.activeSelf);
		Assert.True(d.success.activeSelf);
		Assert.DoesNotContain("Interstitial is not ready yet", Host.Log);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Front_OnlyAFailWithinFiveMetresBelowBlowsTheTruckUp()
	{
		Front truck = null; GameDialogs d = null; GameObject fail = null;
		Build(() =>
		{
			d = Dialogs();
			truck = Script<Front>(At("Truck", new Vector3(0, 3, 0)));
			// The cube's AudioSource starts off so the explosion must enable it. The cube sits at
			// (2, 0, 0), where the blast clone is expected.
			Add<AudioSource>(truck.cube).enabled = false;
			truck.cube.transform.position = new Vector3(2, 0, 0);
			fail = Box("Mine", new Vector3(0, 3, 10), "fail");
		});
		Host.Step();
		// At (0, -3, 0) the mine is 6 below the truck and nothing happens. At the origin it is 3
		// below, and the truck blows up.
		fail.transform.position = new Vector3(0, -3, 0);
		Host.Step();
		Assert.True(truck.joy1.activeSelf && truck.a);
		fail.transform.position = Vector3.zero;
		Host.Step();
		Assert.False(truck.joy1.activeSelf || truck.joy2.activeSelf);
		Assert.True(truck.cube.GetComponent<AudioSource>().enabled);
		Assert.Equal(new Vector3(2, 0, 0), Assert.Single(Clones("blast")).transform.position);
		// After 3.1 s the single blast clone remains, a is cleared, failed opens and time stops.
		Host.Run(3.1f);
		Assert.Single(Clones("blast"));
		Assert.False(truck.a);
		Assert.True(d.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Woodcol_HalfASecondAfterTheWoodHitsTheGroundTheLevelFails()
	{
		GameDialogs d = null; GameObject wood = null;
		Build(() =>
		{
			d = Dialogs();
			// The wood falls from y = 3 at 6 m/s past a crate onto the ground-tagged box. RunUntil
			// allows 2 s for it to drop below 0.5.
			wood = Box("Wood", new Vector3(0, 3, 0)); Add<Rigidbody>(wood).velocity = new Vector3(0, -6, 0); Add<woodcol>(wood);
			Box("Crate", new Vector3(0, 1.5f, 0));
			Box("Ground", new Vector3(0, -0.5f, 0), "ground");
		});
		Assert.True(Host.RunUntil(() => wood.transform.position.y < 0.5f, 2f));
		ShowsAfter(d.failed, 0.4f, 0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SupermanFlying_FliesAboveTheLineRescuesPerson1AndReachesTheDestination()
	{
		supermanFlying s = null; GameObject hero = null; GameDialogs d = null; CamRig rig = null;
		Build(() =>
		{
			d = Dialogs();
			hero = At("Hero", new Vector3(0, 700, 0)); Add<CharacterController>(hero); Add<Animation>(hero);
			s = Script<supermanFlying>(hero);
			s.mainCamera1 = d.gameObject;
			rig = Add<CamRig>(s.mainCamera2);
			s.person1 = Box("person1", new Vector3(50, 0, 0));
			s.destination = Box("destination", new Vector3(60, 0, 0), trigger: true);
			// destination, person2 and joystick2 start hidden so the rescue must show them.
			s.destination.SetActive(false); s.person2.SetActive(false); s.joystick2.SetActive(false);
		});
		Host.Step(2);
		Assert.Equal("idle", Clip(hero));
		Assert.Equal(new[] { "f_herostart" }, rig.Got);
		// The first press plays flying, shows joystick2 and hides flybtn. One step later the two
		// swap back.
		s.flybtnFun();
		Assert.Equal("flying", Clip(hero));
		Assert.True(s.joystick2.activeSelf && !s.flybtn.activeSelf);
		Host.Step();
		Assert.True(s.flybtn.activeSelf && !s.joystick2.activeSelf);
		// A second press followed by a step lifts the hero from 700 to 720, sets fly, hides flybtn
		// and sends f_herofly.
		s.flybtnFun();
		Host.Step();
		Assert.Equal(720f, hero.transform.position.y);
		Assert.True(supermanFlying.fly);
		Assert.False(s.flybtn.activeSelf);
		Assert.Equal("f_herofly", rig.Got.Last());

		// At person1's position flight ends, f_herostart is sent, person1 hides, and person2 and
		// destination show. The destination at x = 60 then opens success.
		hero.transform.position = new Vector3(50, 0, 0);
		Host.Step();
		Assert.False(supermanFlying.fly);
		Assert.Equal(new[] { "f_herostart", "f_herofly", "f_herostart" }, rig.Got);
		Assert.False(s.person1.activeSelf);
		Assert.True(s.person2.activeSelf && s.destination.activeSelf);
		hero.transform.position = new Vector3(60, 0, 0);
		ShowsAfter(d.success, 0.9f, 0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AsdasdasdAndMonster_AClickShowsTheWaterfallAndATouchSwapsThePickedObjectForAMonster()
	{
		asdasdasd rock = null; GameObject picked = null, spawner = null, monster = Host.Prefab("Monster");
		Build(() =>
		{
			// A MainCamera-tagged camera 10 back is needed for Host.ScreenPoint, for the click and
			// for the touches.
			At("Main Camera", new Vector3(0, 0, -10), tag: "MainCamera").AddComponent<Camera>();
			rock = Add<asdasdasd>(Box("Rock", Vector3.zero));
			rock.waterfall = Obj("Waterfall"); rock.waterfall.SetActive(false);
			picked = Box("Picked", new Vector3(3, 0, 0));
			Add<Monster>(spawner = Obj("Spawner")).enemy = monster;
		});
		Host.Step();
		// Clicking the rock's screen point shows the waterfall.
		Host.Click(Host.ScreenPoint(Vector3.zero));
		Assert.True(rock.waterfall.activeSelf);
		spawner.SetActive(false);
		spawner.SetActive(true);

		// Touching the picked box destroys it and spawns one Monster at the top edge of the
		// screen, at z = -9.4, which is 0.6 in front of the camera.
		EasyTouch.Touch(Host.ScreenPoint(new Vector3(3, 0, 0)));
		Host.Step();
		Assert.True(picked == null);
		GameObject spawned = Assert.Single(Clones("Monster"));
		Assert.Equal(Screen.height, Host.ScreenPoint(spawned.transform.position).y, 2);
		Assert.Equal(0.6f, spawned.transform.position.z + 10, 3);
		// A touch that hits no object spawns no second monster.
		EasyTouch.Touch(new Vector2(5, 5));
		Assert.Single(Clones("Monster"));
		Assert.Empty(Host.Errors);
	}
}
