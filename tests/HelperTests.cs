// Camera and look-at helpers, cosmetic and editor helpers, the flight-kit and
// survival-tutorial leftovers, and the utilities.
using System.Linq;
using CompleteProject;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class HelperCameraTests : SceneTest
{
	[Fact]
	public void LookAtAndFollowHelpersTurnAndMoveTheirObjects()
	{
		Transform[] lookers = null;
		GameObject billboard = null, follower = null, spinner = null, walker = null, walkerGoal = null, charter = null;
		cameraControll control = null;
		// The camera is at (-4, 9, 0) and the target at (5, 0, 5). The four lookers at the origin
		// must all face the target after one second.
		Build(() =>
		{
			Add<Camera>(At("Camera", new Vector3(-4, 9, 0), tag: "MainCamera"));
			GameObject target = At("Target", new Vector3(5, 0, 5));
			var a = Add<LookAtTarget>(Obj("A")); a.target = target.transform;
			var b = Add<LookAtTarget2>(Obj("B")); b.target = target.transform;
			Add<LookAtBehaviour>(Obj("C")).Target = target.transform;
			Add<TargetPod>(Obj("D")).arrowTarget = target;
			lookers = new[] { a.transform, b.transform, GameObject.Find("C").transform, GameObject.Find("D").transform };
			billboard = At("Billboard", new Vector3(0, 2, 0)); Add<LookAtCameraBehaviour>(billboard);
			follower = At("Follower", new Vector3(0, 3, 0)); Add<targetflow>(follower).target = target.transform;
			spinner = Obj("Spinner"); Add<rotationCam>(spinner).speed = 90;
			walkerGoal = At("Goal", new Vector3(0, 0, 3));
			walker = Obj("Walker"); Add<enem>(walker).Target = walkerGoal.transform;
			charter = Obj("Charter"); Add<CharterScript>(charter);
			control = Add<cameraControll>(Obj("CamControl")); control.targetObject = charter;
		});

		Host.Run(1f);

		foreach (Transform t in lookers) Near(new Vector3(5, 0, 5).normalized, t.forward);
		// The billboard at (0, 2, 0) is expected to face along -x, toward the camera's side, with
		// the vertical offset dropped.
		Near(new Vector3(-1, 0, 0), billboard.transform.forward);
		// The follower takes the target's x and z but keeps its own height of 3.
		Near(new Vector3(5, 3, 5), follower.transform.position);
		// At 90 degrees a second, one second turns the spinner's forward from +z to +x.
		Near(new Vector3(1, 0, 0), spinner.transform.forward);
		// The walker moves one unit toward the goal at (0, 0, 3) in the first second.
		Near(new Vector3(0, 0, 1), walker.transform.position);

		// delayTime is expected to disable the charter's script at about three seconds: it is
		// still enabled at 2.9 s and disabled by 3.1 s.
		control.StartCoroutine("delayTime");
		Host.Run(2.9f);
		Assert.True(charter.GetComponent<CharterScript>().enabled);
		Host.Run(0.2f);
		Assert.False(charter.GetComponent<CharterScript>().enabled);
		// More than four seconds have run by now, and the walker has stopped at the goal rather
		// than passing it.
		Assert.Equal(new Vector3(0, 0, 3), walker.transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LookersWithoutTargetDirectionOrCameraStayPut()
	{
		GameObject[] lookers = null;
		Build(() =>
		{
			// Each looker starts turned 90 degrees about y. The first four have no target or no
			// camera to face, and the last targets itself, so every rotation must stay unchanged.
			lookers = new[] { Obj("A"), Obj("B"), Obj("C"), Obj("D"), Obj("Self") };
			foreach (GameObject g in lookers) g.transform.rotation = Quaternion.Euler(0, 90, 0);
			Add<LookAtTarget>(lookers[0]);
			Add<LookAtTarget2>(lookers[1]);
			Add<LookAtBehaviour>(lookers[2]);
			Add<LookAtCameraBehaviour>(lookers[3]);
			Add<LookAtTarget2>(lookers[4]).target = lookers[4].transform;
		});

		Host.Run(0.5f);

		foreach (GameObject g in lookers) Assert.Equal(Quaternion.Euler(0, 90, 0), g.transform.rotation);
		Assert.Empty(Host.Errors);
	}
}

public class HelperCosmeticTests : SceneTest
{
	[Fact]
	public void SpinnersTurn()
	{
		GameObject rotate = null, slow = null, cash = null, target = null;
		SlowRotate slowRotate = null;
		Build(() =>
		{
			rotate = Obj("Rotate"); Add<RotateBehaviour>(rotate).RotationAmount = new Vector3(0, 90, 0);
			slow = Obj("Slow"); slowRotate = Add<SlowRotate>(slow); slowRotate.rotateSpeed = 500;
			cash = Obj("Cash"); Add<cashrotate>(cash);
			target = Obj("Target"); Add<targetrotate>(target);
		});

		// 45 steps make 0.75 s of simulated time, since 90 degrees a second gives the asserted
		// 67.5 degrees.
		Host.Step(45);

		Assert.Equal(67.5f, rotate.transform.eulerAngles.y, 0.05f);
		// SlowRotate is expected to bring its speed down from 500 into the range -60 to 60. The
		// object's up vector must match a turn at that speed over 0.75 s about z.
		Assert.InRange(slowRotate.rotateSpeed, -60f, 60f);
		Near(Quaternion.Euler(0, 0, slowRotate.rotateSpeed * 0.75f) * Vector3.up, slow.transform.up);
		// cashrotate and targetrotate reach 90 and 22.5 degrees in those 0.75 s, which is 120 and
		// 30 degrees a second.
		Assert.Equal(90f, cash.transform.eulerAngles.y, 0.05f);
		Assert.Equal(22.5f, target.transform.eulerAngles.y, 0.05f);
	}

	[Fact]
	public void ScrollBehaviour_SetsItsOffsetOnTheMaterialAtItsIndex()
	{
		Material first = new Material("First"), second = new Material("Second");
		Build(() =>
		{
			GameObject g = Obj("Scroll");
			Add<MeshRenderer>(g).materials = new[] { first, second };
			ScrollBehaviour scroll = Add<ScrollBehaviour>(g);
			scroll.materialIndex = 1;
			scroll.uvAnimationRate = new Vector2(0.5f, 0.25f);
		});
		// Over two seconds the rate (0.5, 0.25) gives an offset of (1, 0.5), applied only to the
		// material at index 1.
		Host.Run(2);
		Near(new Vector2(1, 0.5f), second.GetTextureOffset("_MainTex"));
		Assert.Equal(Vector2.zero, first.GetTextureOffset("_MainTex"));
	}

	/// <summary>
	/// Builds a helper whose vertices all carry red 9, so any other value shows that the gradient
	/// touched that vertex.
	/// </summary>
	static VertexHelper Quads(params (float x, float y)[] corners)
	{
		var helper = new VertexHelper();
		foreach (var c in corners) helper.AddVert(new Vector3(c.x, c.y, 0), new Color32(9, 9, 9, 9), Vector2.zero);
		return helper;
	}

	/// <summary>
	/// Reads back the red channel of every vertex in order, which is where the black-to-white blend
	/// shows.
	/// </summary>
	static byte[] Reds(VertexHelper helper)
	{
		var v = new UIVertex();
		return Enumerable.Range(0, helper.currentVertCount).Select(i => { helper.PopulateUIVertex(ref v, i); return v.color.r; }).ToArray();
	}

	[Fact]
	public void GradientBlendsFromEndColorToStartColorAlongHeightOrWidth()
	{
		Gradient gradient = null;
		Build(() => { GameObject label = Obj("Label"); Add<Text>(label); gradient = Add<Gradient>(label); });

		// Two stacked quads from y 0 to 40 with a seam at 30: black at the bottom, white at the top.
		VertexHelper tall = Quads((0, 30), (0, 0), (100, 0), (100, 30), (0, 40), (0, 30), (100, 30), (100, 40));
		gradient.ModifyMesh(tall);
		// Red is the height over the mesh's 40-unit span times 255: y 30 gives 0.75 × 255 ≈ 191, y
		// 0 gives 0 and y 40 gives 255.
		Assert.Equal(new byte[] { 191, 0, 0, 191, 255, 191, 191, 255 }, Reds(tall));

		gradient.GradientType = Gradient.Type.Horizontal;
		gradient.Offset = 0.5f;
		VertexHelper wide = Quads((0, 0), (0, 40), (100, 40), (100, 0));
		gradient.ModifyMesh(wide);
		// Horizontally, with offset 0.5, the left edge stays at 0 and the right edge reaches only
		// 127, about half of 255.
		Assert.Equal(new byte[] { 0, 0, 127, 127 }, Reds(wide));

		// A disabled gradient leaves the mesh alone, and an empty helper must not raise an error.
		gradient.enabled = false;
		VertexHelper untouched = Quads((0, 0), (0, 40), (100, 40), (100, 0));
		gradient.ModifyMesh(untouched);
		Assert.Equal(new byte[] { 9, 9, 9, 9 }, Reds(untouched));
		gradient.enabled = true;
		gradient.ModifyMesh(new VertexHelper());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EditorCallbacksPoseParticlesAndAnimationAndDrawThePath()
	{
		GameObject particles = null, walker = null, path = null;
		Build(() =>
		{
			particles = Obj("Particles"); Add<ParticleSystem>(particles); Add<RandomParticlePoint>(particles).normalizedTime = 0.3f;
			walker = Obj("Walker"); Add<Animator>(walker); Add<RandomAnimationPoint>(walker).normalizedTime = 0.4f;
			path = Obj("Path"); Add<PathShow>(path);
			At("P1", new Vector3(0, 0, 1), path); At("P2", new Vector3(0, 0, 2), path); At("P3", new Vector3(5, 0, 2), path);
		});
		// Lines are cleared after the build so that only those drawn by this test are compared.
		Gizmos.Lines.Clear();

		particles.SendMessage("OnValidate");
		walker.SendMessage("OnValidate");
		path.SendMessage("OnDrawGizmos");

		Assert.Equal(0.3f, particles.GetComponent<ParticleSystem>().time);
		AnimatorStateInfo state = walker.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		Assert.True(state.IsName("Walk"));
		Assert.Equal(0.4f, state.normalizedTime, 0.001f);
		// The path draws one line between each pair of neighbouring children, so three points give
		// two lines.
		Assert.Equal(new[] { (new Vector3(0, 0, 1), new Vector3(0, 0, 2)), (new Vector3(0, 0, 2), new Vector3(5, 0, 2)) }, Gizmos.Lines);

		walker.GetComponent<RandomAnimationPoint>().randomize = true;
		// With randomize on, the out-of-range 2 is not used and the pose lands somewhere between 0
		// and 1.
		walker.GetComponent<RandomAnimationPoint>().normalizedTime = 2f;
		walker.SendMessage("OnValidate");
		Assert.InRange(walker.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime, 0f, 1f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundHelpersKeepTheirClipPlayingAndFollowTheEffectsSlider()
	{
		Slider slider = null;
		GameObject handler = null, looper = null;
		Build(() =>
		{
			slider = Add<Slider>(Obj("EffectsSlider"));
			handler = Obj("Music"); Add<AudioSource>(handler); Add<VolumeHandler>(handler);
			looper = Obj("Looper"); Add<AudioSource>(looper); Add<s>(looper);
		});

		Host.Step();
		Assert.True(looper.GetComponent<AudioSource>().isPlaying);
		looper.GetComponent<AudioSource>().Stop();
		Host.Step();
		// s restarts its clip on the step after it has been stopped.
		Assert.True(looper.GetComponent<AudioSource>().isPlaying);

		slider.value = 0.3f;
		// Moving the effects slider sets the handler's volume at once.
		Assert.Equal(0.3f, handler.GetComponent<AudioSource>().volume);

		// After the handler is destroyed, a later slider change must still raise no error.
		Object.Destroy(handler);
		Host.Step();
		slider.value = 0.8f;
		Assert.Empty(Host.Errors);
	}
}

public class HelperFlightTests : SceneTest
{
	[Fact]
	public void EnemyDeadScoresOnlyForAKillerWithAPlayerManager()
	{
		GameManager game = null;
		GameObject player = null, enemy = null;
		Build(() =>
		{
			// Plane_Player and Plane_AI are expected to add PlayerManager and AIController on the
			// first step.
			game = Add<GameManager>(Obj("Game"));
			player = Obj("Player"); Add<Plane_Player>(player);
			enemy = Obj("Enemy"); Add<Plane_AI>(enemy); Add<EnemyDead>(enemy);
		});
		Host.Step();
		Assert.NotNull(player.GetComponent<PlayerManager>());
		Assert.NotNull(enemy.GetComponent<AIController>());

		// Only the call whose killer is the player scores. The enemy itself and null add nothing,
		// so the totals are 250 and one kill.
		enemy.SendMessage("OnDead", player);
		enemy.SendMessage("OnDead", enemy);
		enemy.SendMessage("OnDead", null);

		Assert.Equal(250, game.Score);
		Assert.Equal(1, game.Killed);
		Assert.Empty(Host.Errors);
	}

	GameDialogs dialogs;
	GameUI ui;
	PlayerController play;

	/// <summary>
	/// Loads the given scene index first, then builds the dialogs, game manager, UI and plane, and
	/// steps once so they all start.
	/// </summary>
	void BuildFlightLevel(int index)
	{
		Host.Load(index);
		Build(() =>
		{
			dialogs = Dialogs();
			Add<GameManager>(Obj("Game"));
			ui = Add<GameUI>(Obj("GameUI"));
			GameObject plane = Obj("Plane");
			play = Add<PlayerController>(plane);
			Add<WeaponController>(plane);
		});
		Host.Step();
	}

	[Fact]
	public void GameOverDisablesThePlayerAndOpensTheFailedDialog()
	{
		BuildFlightLevel(3);
		Assert.True(play.Active);

		// GameOver puts the UI in mode 1, turns off the player and the sound flag, and opens the
		// failed dialog after a delay. It then leaves time stopped and no UI coroutine running.
		Object.FindObjectOfType<GameManager>().GameOver();
		Host.Step();
		Assert.Equal(1, ui.Mode);
		Assert.False(play.Active);
		Assert.Equal(1, GameUI.soundoff);
		ShowsAfter(dialogs.failed, 1.9f, 0.2f);
		Assert.False(dialogs.success.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, Running(ui));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EscapeStopsThePlayerAndTheKillTargetCompletesTheLevel()
	{
		PlayerPrefs.SetInt("LevelOpen", 1);
		BuildFlightLevel(8);

		// Escape puts the UI in mode 2 and stops the player.
		Host.Key(KeyCode.Escape);
		Host.Step();
		Assert.Equal(2, ui.Mode);
		Assert.False(play.Active);

		// A kill count of 10 is not enough to finish scene 8. Raising it to 11 shows the success
		// dialog within about a second.
		GameUI.count = 10;
		Host.Run(1.5f);
		Assert.False(dialogs.success.activeSelf);
		GameUI.count = 11;
		Host.Run(1.1f);

		Assert.True(dialogs.success.activeSelf);
		Assert.False(dialogs.failed.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, Running(ui));
		// Finishing scene 8 saves 7 as LevelOpen, up from 1.
		Assert.Equal(7, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CockpitHudDrawsCrosshairEnemyMarkersHorizonAndSpeed()
	{
		ModernIndicator hud = null;
		Build(() =>
		{
			Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
			At("Ahead", new Vector3(0, 0, 20), tag: "Enemy");
			At("Behind", new Vector3(0, 0, -20), tag: "Enemy");
			GameObject plane = Obj("Plane");
			// The velocity (3, 4, 0) has magnitude 5, which is the speed label drawn last.
			Add<Rigidbody>(plane).velocity = new Vector3(3, 4, 0);
			hud = Add<ModernIndicator>(plane);
			hud.Show = true; hud.Mode = NavMode.Cockpit; hud.flight = plane;
			hud.Crosshair_in = new Texture2D(32, 32) { name = "cross" };
			hud.HlineTexture = new Texture2D(256, 8) { name = "horizon" };
			hud.HlineStepTexture = new Texture2D(64, 64) { name = "ladder" };
		});

		Host.Step();
		// In cockpit mode the HUD draws the crosshair texture twice, then the horizon, the ladder
		// and the speed. Third-person mode draws nothing, and so does Show set to false.
		Assert.Equal(new[] { "cross", "cross", "horizon", "ladder", "5" }, GUI.Drawn);

		hud.Mode = NavMode.Third;
		Host.Step();
		Assert.Empty(GUI.Drawn);
		hud.Mode = NavMode.Cockpit; hud.Show = false;
		Host.Step();
		Assert.Empty(GUI.Drawn);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SurvivalTutorialSpawnsChasesScoresAndEndsAtZeroHealth()
	{
		PlayerHealth health = null;
		Animator hud = null;
		Text score = null;
		Build(() =>
		{
			GameObject player = At("Player", new Vector3(0, 0, 20), tag: "Player");
			health = Add<PlayerHealth>(player);
			GameObject enemy = Host.Prefab("Zombunny", typeof(NavMeshAgent), typeof(EnemyHealth), typeof(EnemyMovement));
			var manager = Add<EnemyManager>(Obj("EnemyManager"));
			// The manager spawns every second from its single spawn point, while the player stands
			// 20 units away at z 20.
			manager.playerHealth = health; manager.enemy = enemy; manager.spawnTime = 1f;
			manager.spawnPoints = new[] { Obj("Spawn").transform };
			GameObject canvas = Obj("HUDCanvas");
			hud = Add<Animator>(canvas);
			Add<GameOverManager>(canvas).playerHealth = health;
			score = Add<Text>(Obj("ScoreText", canvas)); Add<ScoreManager>(score.gameObject);
		});
		ScoreManager.score = 40;
		Host.Run(1.5f);

		GameObject first = GameObject.Find("Zombunny(Clone)");
		Assert.NotNull(first);
		// After 1.5 s the first clone exists and has started moving toward the player.
		Assert.True(first.transform.position.z > 1f);
		Assert.Equal("Score: 40", score.text);
		Assert.False(hud.IsTriggerSet("GameOver"));

		Host.Run(1f);
		Assert.Equal(2, Host.Objects.Count(g => g.name == "Zombunny(Clone)"));
		// At zero health no more clones spawn, the existing ones stop with their agents disabled,
		// and the HUD animator gets the GameOver trigger.
		health.currentHealth = 0;
		Vector3 stopped = first.transform.position;
		Host.Run(2f);

		Assert.Equal(2, Host.Objects.Count(g => g.name == "Zombunny(Clone)"));
		Assert.False(first.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(stopped, first.transform.position);
		Assert.True(hud.IsTriggerSet("GameOver"));
		Assert.Empty(Host.Errors);
	}
}

public class HelperUtilityTests : SceneTest
{
	[Fact]
	public void UtilsScalesTheReferenceLayoutAndReadsTheBackKey()
	{
		// 400 and 240 map to 960 and 540, half of 1920 and 1080, for both the get and the perc
		// functions.
		Screen.width = 1920; Screen.height = 1080;
		Assert.Equal(960f, Utils.getX(400), 0.01f);
		Assert.Equal(540f, Utils.getY(240), 0.01f);
		Assert.Equal(960f, Utils.percX(400), 0.01f);
		Assert.Equal(540f, Utils.percY(240), 0.01f);
		var utils = new Utils();
		Assert.False(utils.isBackKeyPressed());
		// isBackKeyPressed reports true once Escape is held down.
		Host.KeyDown(KeyCode.Escape);
		Assert.True(utils.isBackKeyPressed());
	}

	[Fact]
	public void RayProbePrintsTheNameOfWhatIsAheadWithinTenUnits()
	{
		GameObject wall = null;
		Build(() =>
		{
			Add<test>(Obj("Probe")).frontoffSets = new Vector3(0, 2, 0);
			wall = Obj("Wall"); Add<BoxCollider>(wall);
		});
		// The probe casts from its offset height of 2. The wall at height 2 and 6 units ahead is
		// hit, the one at height 0 lies below the ray, and the one at 12 units is beyond the
		// ten-unit reach.
		foreach (var c in new[] { (new Vector3(0, 2, 6), true), (new Vector3(0, 0, 6), false), (new Vector3(0, 2, 12), false) })
		{
			wall.transform.position = c.Item1;
			// Counting before each step lets the test see whether that step logged the wall's
			// name.
			int before = Host.Log.Count(l => l == "Wall");
			Host.Step();
			Assert.Equal(c.Item2, Host.Log.Count(l => l == "Wall") > before);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HitCheckerTellsWhetherTheMouseRayHitsTheButtonItself()
	{
		GameObject button = null, child = null, other = null;
		Camera side = null;
		Build(() =>
		{
			Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
			side = Add<Camera>(At("Side", new Vector3(20, 0, 10)));
			side.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
			button = At("Button", new Vector3(0, 0, 10)); Add<BoxCollider>(button);
			child = At("Icon", new Vector3(3, 0, 10), button); Add<BoxCollider>(child);
			other = At("Other", new Vector3(-3, 0, 10)); Add<BoxCollider>(other);
			Add<Mybutton>(Obj("Buttons"));
		});
		Host.Step();

		// Each case aims the mouse at a point and names the target. Only aiming at the button
		// itself counts; its child, another collider or empty space give false.
		var cases = new (Vector3 aim, GameObject target, bool hit)[]
		{
			(button.transform.position, button, true),
			(child.transform.position, button, false),
			(other.transform.position, button, false),
			(new Vector3(0, 8, 10), button, false),
		};
		foreach (var c in cases)
		{
			Host.MousePosition(Host.ScreenPoint(c.aim));
			Assert.Equal(c.hit, Mybutton.HitChecker(c.target));
		}

		// From the side camera at x 20 looking along -x, the centre ray reaches the child at x 3
		// before the button at x 0, so only the child counts as hit.
		Host.MousePosition(new Vector2(Screen.width / 2f, Screen.height / 2f));
		Assert.True(Mybutton.HitChecker(child, side));
		Assert.False(Mybutton.HitChecker(button, side));
		Assert.Empty(Host.Errors);
	}
}
