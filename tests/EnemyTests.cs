// Enemies, gunmen, spawners, punch fights, companions, citizens and traffic, and the missile
// loop: each test builds the few objects the scripts look up.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public abstract class EnemySceneTest : SceneTest
{
	/// <summary>
	/// Lets the tests add game scripts by type name, such as "EnemyAttack" + n, when one loop
	/// drives many near-identical classes.
	/// </summary>
	protected static readonly System.Reflection.Assembly Game = typeof(EnemyController).Assembly;
	/// <summary>
	/// Finds only public instance fields; a misspelt or non-public name makes GetField return null,
	/// and the call then throws NullReferenceException.
	/// </summary>
	protected static void Set(object o, string field, object value) => o.GetType().GetField(field).SetValue(o, value);

	/// <summary>
	/// Places the object at ground height and returns it, so the call can wrap an Obj call inline.
	/// </summary>
	protected static GameObject At(GameObject g, float x, float z)
	{
		g.transform.position = new Vector3(x, 0, z);
		return g;
	}

	/// <summary>A body with a box collider; trigger or with a rigidbody when asked.</summary>
	protected static GameObject Body(string name, string tag, float x, float z, bool trigger = false, bool rigid = false) =>
		Box(name, new Vector3(x, 0, z), tag, trigger: trigger, rigid: rigid);

	/// <summary>A NavMesh fighter: child 0 holds the damage parts, child 1 the voice.</summary>
	protected static GameObject Fighter(string tag, int parts, float x = 0, float z = 0)
	{
		GameObject e = At(Obj("Enemy", null, tag), x, z);
		GameObject body = Obj("Body", e);
		for (int i = 0; i < parts; i++) Add<MeshRenderer>(Obj("Part" + i, body));
		Add<AudioSource>(Obj("Voice", e));
		Add<Animator>(e);
		Add<AudioSource>(e);
		NavMeshAgent agent = Add<NavMeshAgent>(e);
		// The melee test expects the enemy to halt between 1 and 1.51 from the hero, which rests
		// on this stopping distance.
		agent.stoppingDistance = 1.5f;
		agent.speed = 6f;
		return e;
	}
}

public class EnemyMeleeTests : EnemySceneTest
{
	[Fact]
	public void EnemyController_RunsToThePlayerAttacksInReachAndLeavesACorpse()
	{
		// These statics outlive a test, so they are set first; the kill count has to go from
		// exactly 0 to 1 below.
		HeroController.isFlying = false;
		HeroController.KilledEnemyCount = 0;
		GameObject corpse = Host.Prefab("Corpse"), hero = null, enemy = null;
		EnemyController ec = null;
		Build(() =>
		{
			hero = At(Obj("Hero", null, "Player"), 0, 20);
			Add<Animator>(hero);
			enemy = Fighter("Enemy", 6);
			ec = Add<EnemyController>(enemy);
			ec.deadcharacter = corpse;
			ec.newmaterial = new Material("Hurt");
			ec.enemylifecount = 6;
		});
		Host.Step(2);
		Assert.True(Anim(enemy).GetBool("isRunning"));
		Assert.Equal(hero.transform.position, enemy.GetComponent<NavMeshAgent>().destination);
		Assert.True(Host.RunUntil(() => Anim(enemy).GetBool("isAttack1"), 10));
		// The enemy starts at the origin and the hero sits at z 20, so the agent must have closed
		// 18.5 or more before the attack begins.
		Assert.InRange(Vector3.Distance(enemy.transform.position, hero.transform.position), 1f, 1.51f);

		Vector3 where = enemy.transform.position;
		// Life is set straight to 0 rather than dealt as damage; one step later the enemy must be
		// gone, a single corpse must stand where it stood, and the kill must be counted once.
		ec.enemylifecount = 0;
		Host.Step();
		Assert.True(enemy == null);
		Assert.Equal(where, Assert.Single(Clones("Corpse")).transform.position);
		Assert.Equal(1, HeroController.KilledEnemyCount);
		Assert.True(Anim(hero).GetBool("isidle"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyController_TargetsTheCloserOfPlayerAndCompanionWithinTheirRanges()
	{
		// (player z, companion z or none, hero flying, expected destination z or idle)
		var cases = new (float player, float? companion, bool flying, float? chased)[]
		{
			(20, null, false, 20), (31, null, false, null), (20, null, true, null),
			(40, 10, false, 10), (40, 16, false, null), (8, 10, false, 8),
		};
		// With the enemy at the origin: a player at 20 is chased but one at 31 is not, so the
		// player's reach lies between them; a flying hero is never chased; a companion at 10 beats
		// a player at 40, while one at 16 is out of reach; with the player at 8 and the companion
		// at 10, the closer player wins.
		foreach (var c in cases)
		{
			Host.Reset();
			HeroController.isFlying = c.flying;
			GameObject enemy = null;
			Build(() =>
			{
				Add<Animator>(At(Obj("Hero", null, "Player"), 0, c.player));
				if (c.companion.HasValue) Add<Animator>(At(Obj("Buddy", null, "CPlayer"), 0, c.companion.Value));
				enemy = Fighter("Enemy", 6);
				Add<EnemyController>(enemy).enemylifecount = 6;
			});
			Host.Step(2);
			NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
			Assert.Equal(c.chased.HasValue, Anim(enemy).GetBool("isRunning"));
			Assert.Equal(!c.chased.HasValue, Anim(enemy).GetBool("isidle"));
			// Destinations are compared to three decimal places, since the target is a float
			// position.
			if (c.chased.HasValue) Assert.Equal(c.chased.Value, agent.destination.z, 3);
		}
		// Restored because the last case leaves the shared flag set to false anyway, and a failing
		// case could otherwise leave it true for later tests.
		HeroController.isFlying = false;
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyController_DamageSwapsPartsStepByStepByTag()
	{
		// (script, tag, parts, life, parts that show the damage material)
		var cases = new (Type type, string tag, int parts, int life, int[] hurt)[]
		{
			(typeof(EnemyController), "Enemy", 6, 6, new int[0]),
			(typeof(EnemyController), "Enemy", 6, 3, new[] { 0, 1, 2 }),
			(typeof(EnemyController), "Untagged", 10, 5, new[] { 0, 1, 2, 3, 4 }),
			(typeof(EnemyController2), "Enemy", 4, 1, new[] { 1, 2 }),
			(typeof(EnemyController2), "Untagged", 10, 8, new[] { 0, 1 }),
		};
		// The hurt indices come from the table: EnemyController with six parts shows none at life
		// 6 and parts 0 to 2 at life 3; untagged with ten parts at life 5 shows 0 to 4;
		// EnemyController2 shows 1 and 2 at life 1 on four parts, and 0 and 1 at life 8 untagged
		// on ten parts.
		foreach (var c in cases)
		{
			Host.Reset();
			var hurt = new Material("Hurt");
			GameObject enemy = null;
			Build(() =>
			{
				enemy = Fighter(c.tag, c.parts);
				// AddComponent by Type, with fields set by name, lets one loop drive both scripts.
				Component s = enemy.AddComponent(c.type);
				Set(s, "newmaterial", hurt);
				Set(s, "enemylifecount", c.life);
			});
			Host.Step();
			// Collects the indices whose part is the very Material object given as newmaterial.
			int[] shown = Enumerable.Range(0, c.parts).Where(i => Part(enemy, i) == hurt).ToArray();
			Assert.Equal(c.hurt, shown);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyController1_CollisionHurtsTheColliderAndCountsTheKillByItsTag()
	{
		// The other fighter's tag decides which counter takes the kill: Enemy counts on
		// HeroController1, Untagged on HeroController.
		foreach (string tag in new[] { "Enemy", "Untagged" })
		{
			Host.Reset();
			HeroController.KilledEnemyCount = 0;
			HeroController1.KilledEnemyCount = 0;
			var hurt = new Material("Hurt");
			GameObject hero = null, self = null, other = null;
			Build(() =>
			{
				hero = Obj("Hero", null, "Player");
				Add<Animator>(hero);
				self = Body("Enemy", "Enemy", 0, 0, rigid: true);
				EnemyController1 ec = Add<EnemyController1>(self);
				ec.deadcharacter = Host.Prefab("Corpse");
				ec.newmaterial = hurt;
				ec.enemylifecount = 0;
				other = Fighter(tag, 3, 5, 0);
				Add<BoxCollider>(other);
			});
			// The first step runs with the fighter 5 away, out of contact; moving it to 0.5 makes
			// the two boxes overlap on the following step.
			Host.Step();
			other.transform.position = new Vector3(0.5f, 0, 0);
			Host.Step();
			Assert.True(self == null);
			Assert.Single(Clones("Corpse"));
			Assert.Equal("attack", Anim(other).CurrentState);
			Assert.All(Enumerable.Range(0, 3), i => Assert.Same(hurt, Part(other, i)));
			Assert.Equal(tag == "Enemy" ? 1 : 0, HeroController1.KilledEnemyCount);
			Assert.Equal(tag == "Enemy" ? 0 : 1, HeroController.KilledEnemyCount);
			Assert.True(Anim(hero).GetBool("isidle"));
		}
		Host.Reset();
		GameObject wounded = Body("Enemy", "Enemy", 0, 0, rigid: true);
		Add<EnemyController1>(wounded).enemylifecount = 2;
		Host.Step();
		// A plain wall touching a wounded enemy (life 2) must not kill it.
		Body("Wall", "Untagged", 0.5f, 0);
		Host.Step();
		Assert.True(wounded != null);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyController2_FiresThroughEnemyFireController3AndFiresAgainAfterItsWait()
	{
		HeroController.isFlying = false;
		EnemyFireController3.isBulletFired = false;
		// The statics are set before Build because they carry over from earlier tests.
		EnemyController2.blscreen = true;
		// Health starts at 1, so the two trigger costs below can be read off as 0.96.
		TimeController1.playerMinHealt = 1f;
		GameObject hero = null, enemy = null, nc = null;
		Build(() =>
		{
			hero = Body("Hero", "Player", 0, 1.2f);
			enemy = Fighter("Enemy", 4);
			Add<BoxCollider>(enemy).isTrigger = true;
			EnemyController2 ec = Add<EnemyController2>(enemy);
			ec.hero = hero;
			ec.enemylifecount = 4;
			EnemyFireController3 fire = Add<EnemyFireController3>(enemy);
			fire.Missile = Host.Prefab("Missile");
			fire.effect2 = Host.Prefab("Muzzle");
			fire.effect = Host.Prefab("Hit");
			fire.bulletPos = Obj("Muzzle", enemy).transform;
			fire.nc = nc = Obj("Gunman");
			Add<Animator>(nc);
		});
		Host.Step();
		Assert.True(EnemyController2.bulletnew);
		Assert.Equal("attack", Anim(enemy).CurrentState);
		GameObject missile = Assert.Single(Clones("Missile"));
		Assert.Equal(hero.transform.position, missile.transform.position);
		Assert.Single(Clones("Muzzle"));
		// The missile must vanish within 0.3 s; after a further 0.6 s the gunman's aim object must
		// be back in idle2.
		Host.Run(0.3f);
		Assert.True(missile == null);
		Host.Run(0.6f);
		Assert.Equal("idle2", Anim(nc).CurrentState);
		Assert.True(Host.RunUntil(() => Clones("Missile").Length == 1, 2.1f));
		// The second shot must land between 2.75 and 2.9 s of game time, which bounds the wait
		// between shots.
		Assert.InRange(Time.time, 2.75f, 2.9f);

		// The Player stepping into the trigger costs 0.02 on EnemyController2 and on EnemyFireController3.
		hero.transform.position = new Vector3(0, 0, 0.6f);
		Host.Step();
		// 1 − 0.02 − 0.02 = 0.96, checked to four places; a single Hit effect shows that only the
		// fire controller spawns one.
		Assert.Equal(0.96f, TimeController1.playerMinHealt, 4);
		Assert.Single(Clones("Hit"));
		// With the hero moved far away, bloodscreen must be off again after 2.1 s.
		hero.transform.position = new Vector3(0, 0, 20);
		Host.Run(2.1f);
		Assert.False(EnemyController2.bloodscreen);
		Assert.Empty(Host.Errors);
	}
}

public class EnemyGunmenTests : EnemySceneTest
{
	/// <summary>A gunman carrying EnemyAttackN and EnemyFireControllerN, the hero at z.</summary>
	protected static (GameObject gunman, GameObject hero, GameObject nc) Gunman(string n, float heroZ)
	{
		GameObject gunman = null, hero = null, nc = null;
		Build(() =>
		{
			hero = Body("Hero", "Player", 0, heroZ);
			gunman = Obj("Gunman", null, "Enemy");
			Add<BoxCollider>(gunman).isTrigger = true;
			Add<AudioSource>(gunman);
			Add<Animator>(gunman);
			Add<charterscript3>(gunman);
			// The attack and fire scripts are picked by the same suffix, so each pair shares one
			// gunman.
			Component attack = gunman.AddComponent(Game.GetType("EnemyAttack" + n));
			Set(attack, "hero", hero);
			// Only attack scripts that have a public gun field get gun, pistol and look children.
			if (attack.GetType().GetField("gun") != null)
				foreach (string part in new[] { "gun", "pistol", "look" }) Set(attack, part, Obj(part, gunman));
			Component fire = gunman.AddComponent(Game.GetType("EnemyFireController" + n));
			Set(fire, "Missile", Host.Prefab("Missile"));
			Set(fire, "effect2", Host.Prefab("Muzzle"));
			Set(fire, "effect", Host.Prefab("Hit"));
			Set(fire, "bulletPos", Obj("MuzzlePos", gunman).transform);
			// The laser's LineRenderer and TargetDefiner1 start disabled, so the pair "21" check
			// can see them switched on.
			nc = Obj("Aim");
			Add<Animator>(nc);
			GameObject laser = Obj("Laser", nc);
			Add<LineRenderer>(laser).enabled = false;
			Add<TargetDefiner1>(laser).enabled = false;
			Set(fire, "nc", nc);
		});
		return (gunman, hero, nc);
	}

	[Fact]
	public void EnemyAttack20_HeroInRangeFiresAMissileThatHomesOnTheHeroAndFiresAgainAfterTheWait()
	{
		EnemyFireController20.isBulletFired = false;
		var (gunman, hero, nc) = Gunman("20", 20);
		Host.Step();
		GameObject missile = Assert.Single(Clones("Missile"));
		// The missile appears at (0, 0, 2) although the muzzle sits at the gunman's origin.
		Assert.Equal(new Vector3(0, 0, 2), missile.transform.position);
		hero.transform.position = new Vector3(6, 0, 12);
		Host.Step(8);
		// Eight steps after the hero moves to (6, 0, 12), the missile sits exactly on it, so it
		// follows the hero's current position rather than the first aim.
		Assert.Equal(hero.transform.position, missile.transform.position);
		Host.Step(7);
		Assert.True(missile == null);
		Assert.True(Host.RunUntil(() => Clones("Missile").Length == 1, 3f));
		Assert.InRange(Time.time, 2.75f, 2.9f);
		Assert.Equal("idle2", Anim(nc).CurrentState);
		Assert.Equal(2, Clones("Muzzle").Length);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyAttack4_GunmanStopsAndAimsInRangeAndWalksAgainOutOfRange()
	{
		EnemyFireController4.isBulletFired = false;
		var (gunman, hero, _) = Gunman("4", 20);
		var attack = gunman.GetComponent<EnemyAttack4>();
		attack.enemyfiresound = new AudioClip("shot");
		// The look object turns to yaw 90, and after one step the gun must carry the same yaw.
		attack.look.transform.eulerAngles = new Vector3(0, 90, 0);
		Host.Step();
		Assert.False(gunman.GetComponent<charterscript3>().enabled);
		Assert.Equal("hit", Anim(gunman).CurrentState);
		Assert.Equal(new[] { attack.enemyfiresound }, gunman.GetComponent<AudioSource>().OneShots);
		Assert.Equal(90f, attack.gun.transform.eulerAngles.y, 2);
		Assert.Single(Clones("Missile"));

		// At z 26 the hero is out of range, though at 20 it was in range, so the range lies
		// between them; the gunman must walk again and the pistol go back to a fixed local
		// position.
		hero.transform.position = new Vector3(0, 0, 26);
		Host.Step();
		Assert.True(gunman.GetComponent<charterscript3>().enabled);
		Assert.Equal("walk", Anim(gunman).CurrentState);
		Assert.Equal(new Vector3(-0.00022f, 0.01198f, 0.00171f), attack.pistol.transform.localPosition);
		Host.Run(4);
		// Still one fire sound after 4 s out of range, so no further shots are played.
		Assert.Single(gunman.GetComponent<AudioSource>().OneShots);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyAttack_EachPairFiresItsOwnControllerReArmsItsOwnGateAndHurtsThePlayerInItsTrigger()
	{
		// Range(4, 24) gives 4 to 27, so with "", "1" and "2" there are 27 pairs; 3 is not among
		// them.
		string[] pairs = new[] { "", "1", "2" }.Concat(Enumerable.Range(4, 24).Select(i => i.ToString())).ToArray();
		foreach (string n in pairs)
		{
			Host.Reset();
			TimeController1.playerMinHealt = 1f;
			var (gunman, hero, nc) = Gunman(n, 20);
			Host.Step();
			Assert.True(Clones("Missile").Length == 1, "EnemyAttack" + n + " fires");
			Host.Run(0.3f);
			// The first missile is gone after 0.3 s, and the next must appear only after 2.7 s of
			// game time.
			Assert.True(Host.RunUntil(() => Clones("Missile").Length == 1, 3f) && Time.time > 2.7f, "EnemyAttack" + n + " fires again");
			// The hero is moved onto the gunman's trigger, which must cost exactly 0.02 health and
			// spawn one Hit.
			hero.transform.position = Vector3.zero;
			Host.Run(0.2f);
			// Only pair 21 is expected to switch on the laser and its target finder.
			if (n == "21")
			{
				Assert.True(nc.GetComponentInChildren<LineRenderer>().enabled);
				Assert.True(nc.GetComponentInChildren<TargetDefiner1>().enabled);
			}
			Assert.True(Math.Abs(TimeController1.playerMinHealt - 0.98f) < 1e-4, "EnemyFireController" + n + " trigger");
			Assert.Single(Clones("Hit"));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FireControllerEnemy_ShootsAtTheEndOfEachAttackCycleUnlessPaused()
	{
		foreach (bool paused in new[] { false, true })
		{
			Host.Reset();
			TimeController.isGamePaused = paused;
			Build(() =>
			{
				GameObject enemy = Obj("Enemy");
				Animator a = Add<Animator>(enemy);
				a.SetBool("isAttack1", true);
				// The animator is put straight into the attack1 state with isAttack1 set, so shots
				// depend only on the attack cycle.
				a.Play("attack1");
				fireControllerEnemy f = Add<fireControllerEnemy>(enemy);
				f.chunks = Host.Prefab("Shot");
				f.bulletPos = Obj("Muzzle", enemy).transform;
				f.fireRate = 1;
			});
			var shots = new System.Collections.Generic.Dictionary<GameObject, float>();
			// 126 steps must reach past the window around 2 s while staying short of a third shot
			// near 3 s.
			for (int frame = 0; frame < 126; frame++)
			{
				Host.Step();
				// Each clone is stamped with the first time it is seen, so a later step doesn't
				// overwrite its spawn time.
				foreach (GameObject g in Clones("Shot")) if (!shots.ContainsKey(g)) shots[g] = Time.time;
			}
			if (paused) { Assert.Empty(shots); continue; }
			Assert.Contains(shots.Values, t => t > 0.95f && t < 1.05f);
			Assert.Contains(shots.Values, t => t > 1.95f && t < 2.05f);
			Assert.Equal(2, shots.Count);
			// Each shot must fall within 0.05 of a whole second, at the end of a one-second cycle.
			Assert.All(shots.Values, t => Assert.True(t % 1f > 0.95f || t % 1f < 0.05f));
			GameObject first = shots.OrderBy(kv => kv.Value).First().Key;
			// The earlier shot must have been destroyed by the end of the run.
			Assert.True(first == null);
		}
		// The pause flag is static and must not leak into other tests.
		TimeController.isGamePaused = false;
		Assert.Empty(Host.Errors);
	}
}

public class EnemySpawnerTests : EnemySceneTest
{
	/// <summary>
	/// Spawn points are spaced 100 apart along x, at 0, 100 and 200, so a spawn's x tells which
	/// point was used.
	/// </summary>
	static GameObject[] Points(string tag, int count) =>
		Enumerable.Range(0, count).Select(i => At(Obj("Spawn" + i, null, tag), i * 100, 0)).ToArray();

	static void Wire(Component s, GameObject player, int count, int startWait, float spawnWait, int waveWait)
	{
		Set(s, "Player", player);
		Set(s, "enemies", new[] { Host.Prefab("Cop") });
		Set(s, "eneCount", count);
		Set(s, "startWait", startWait);
		Set(s, "spawnWait", spawnWait);
		Set(s, "waveWait", waveWait);
	}

	[Fact]
	public void EnemySpawner_EnabledOnTheSceneSpawnsItsEnemiesOneByOneUnderEnemies()
	{
		EnemySpawner spawner = null;
		GameObject car = null, desti = null;
		Build(() =>
		{
			Points("Police spawn position", 3);
			GameObject cam = Obj("Main Camera", null, "MainCamera");
			spawner = Add<EnemySpawner>(cam);
			Wire(spawner, At(Obj("Hero", null, "Player"), 0, 50), 3, 1, 1, 1);
			spawner.enabled = false;
			desti = Body("Destination", "finaldesti", 0, 10, trigger: true);
			car = Body("Car", "Untagged", 0, 0);
			Add<Rigidbody>(car).velocity = new Vector3(0, 0, 5);
			gameplay1 g = Add<gameplay1>(car);
			g.maincam = cam;
			g.desti = desti;
		});
		// The car moves at 5 per second toward a destination trigger 10 ahead; the spawner must
		// still be off at 1.5 s and come on within the next second.
		Host.Run(1.5f);
		Assert.False(spawner.enabled);
		Assert.True(Host.RunUntil(() => spawner.enabled, 1));
		// One step after the spawner is enabled, the destination must be destroyed and the car
		// made kinematic.
		Host.Step();
		Assert.True(desti == null);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		float enabledAt = Time.time;
		Assert.Empty(Clones("Cop"));

		var times = new System.Collections.Generic.List<float>();
		for (int i = 1; i <= 3; i++)
		{
			Assert.True(Host.RunUntil(() => Clones("Cop").Length == i, 5));
			times.Add(Time.time);
		}
		Host.Run(5);
		GameObject[] cops = Clones("Cop");
		Assert.Equal(new[] { 0f, 100f, 200f }, cops.Select(c => c.transform.position.x));
		Assert.All(cops, c => Assert.Equal("Enemies", c.transform.parent.name));
		// The first cop must come about 1 s after the spawner is enabled, and each later cop about
		// 2 s after the one before.
		Assert.InRange(times[0] - enabledAt, 0.95f, 1.05f);
		Assert.InRange(times[1] - times[0], 1.95f, 2.05f);
		Assert.InRange(times[2] - times[1], 1.95f, 2.05f);
		// The spawner counts down its eneCount with each spawn, so after three cops it reads 0.
		Assert.Equal(0, spawner.eneCount);

		// One extra enemy must appear between 0.9 and 1.1 s later, and no more within the next 4
		// s.
		spawner.reSpawnEnemies(1);
		Host.Run(0.9f);
		Assert.Equal(3, Clones("Cop").Length);
		Host.Run(0.2f);
		Assert.Equal(4, Clones("Cop").Length);
		Host.Run(4);
		Assert.Equal(4, Clones("Cop").Length);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemySpawner_UsesTheNeighbourPointWhenThePlayerIsTooClose()
	{
		// (spawner, spawn tag, player's point or none, x of the three spawns)
		var cases = new (Type type, string tag, int? near, float[] xs)[]
		{
			(typeof(EnemySpawner2), "Police spawn position", 2, new[] { 0f, 100f, 100f }),
			(typeof(EnemySpawner3), "Police spawn position", 2, new[] { 0f, 100f, 200f }),
			(typeof(EnemySpawner5), "Gun spawn position", 0, new[] { 100f, 100f, 200f }),
			(typeof(EnemySpawner1), "Police spawn position", null, new[] { 100f, 200f, 100f }),
		};
		foreach (var c in cases)
		{
			Host.Reset();
			Build(() =>
			{
				Points(c.tag, 3);
				// A point under another tag also sits at x 0, so spawns must come only from points
				// with the case's tag.
				Points("Other spawn position", 1);
				// The player stands 5 from the point given by the case, or is left null for
				// EnemySpawner1.
				GameObject player = c.near.HasValue ? At(Obj("Hero", null, "Player"), c.near.Value * 100, 5) : null;
				Wire(Obj("Spawner").AddComponent(c.type), player, 3, 0, 0, 0);
			});
			// From the table: with the player beside point 2, EnemySpawner2 spawns at 0, 100, 100
			// while EnemySpawner3 keeps 0, 100, 200; EnemySpawner5 with the player at point 0
			// gives 100, 100, 200; EnemySpawner1 with no player gives 100, 200, 100.
			Host.Run(1);
			Assert.Equal(c.xs, Clones("Cop").Select(g => g.transform.position.x));
		}
		Assert.Empty(Host.Errors);
	}
}

public class EnemyPunchFightTests : EnemySceneTest
{
	[Fact]
	public void EnemyDetector_TheHeroWalksUpToEachEnemyInTurnAndTheThirdPunchKillsIt()
	{
		Host.Load(8);
		GameObject hero = null, bar = null;
		enemyDetector fight = null;
		var enemies = new GameObject[2];
		Build(() =>
		{
			bar = Obj("Bar");
			Add<bar2>(bar);
			for (int i = 0; i < 2; i++)
			{
				enemies[i] = Body("Thug" + i, "Enemy", 6 * i, 5 - i);
				// This sets the PlayerDetector's own tag field, giving each thug its number (1,
				// then 2).
				Add<PlayerDetector>(enemies[i]).tag = i + 1;
				Add<CharterScript>(enemies[i]);
				Add<Animation>(enemies[i]);
				GameObject life = Obj("Life", enemies[i]);
				// The three pieces under Life, child 0 of the thug, stand for its life; the
				// punches hide them.
				for (int p = 0; p < 3; p++) Obj("Piece" + p, life);
			}
			hero = Obj("Hero", null, "Player");
			Add<Animation>(hero);
			Add<AudioSource>(hero);
			Add<LookAtTarget2>(hero);
			Add<DetectEnemyNum>(hero);
			fight = Add<enemyDetector>(hero);
			fight.player = hero;
			fight.punchSound = new AudioClip("punch");
			fight.Enemies = enemies;
		});
		Host.Run(1.5f);
		Assert.True(enemies[0].GetComponent<CharterScript>().enabled);
		Assert.False(bar2.playerHealth);
		// After 1.5 s the first thug must still walk, the health drain must be off, and the bar
		// must keep its starting width.
		Assert.Equal(0.73191f, bar.transform.localScale.x, 4);

		foreach (var (enemy, stand) in new[] { (enemies[0], new Vector3(0, 0, 4)), (enemies[1], new Vector3(5, 0, 4)) })
		{
			// Each stand point is 1 from its thug, and the hero walks there in 0.05 steps, facing
			// the way it goes.
			hero.transform.rotation = Quaternion.LookRotation(stand - hero.transform.position);
			while (hero.transform.position != stand)
			{
				hero.transform.position = Vector3.MoveTowards(hero.transform.position, stand, 0.05f);
				Host.Step();
			}
			Assert.False(enemy.GetComponent<CharterScript>().enabled);
			Assert.True(bar2.playerHealth);
			float width = bar.transform.localScale.x;
			int punches = hero.GetComponent<AudioSource>().OneShots.Count(c => c == fight.punchSound);
			Host.Run(1.3f);
			// Within 1.3 s the thug must attack once: one punch sound on the hero, a hit clip, and
			// a narrower health bar.
			Assert.Equal(punches + 1, hero.GetComponent<AudioSource>().OneShots.Count(c => c == fight.punchSound));
			Assert.Equal("attack1", enemy.GetComponent<Animation>().CurrentClip);
			Assert.Equal("hit", hero.GetComponent<Animation>().CurrentClip);
			Assert.True(bar.transform.localScale.x < width);

			Transform pieces = enemy.transform.GetChild(0);
			for (int punch = 1; punch <= 3; punch++)
			{
				// Each punch waits for enemyDetector to allow it; punches 1 and 2 must hide pieces
				// 1 and 2, and the third must hide the whole life object.
				Assert.True(Host.RunUntil(() => enemyDetector.canPunch, 5));
				hero.SendMessage("btn_Punch");
				Assert.Equal("attack2", hero.GetComponent<Animation>().CurrentClip);
				Host.Run(0.3f);
				if (punch < 3)
				{
					Assert.Equal("hit", enemy.GetComponent<Animation>().CurrentClip);
					Assert.False(pieces.GetChild(punch).gameObject.activeSelf);
				}
			}
			Assert.False(pieces.gameObject.activeSelf);
			// A dead thug is retagged "Done", plays death, and is destroyed within 2.5 s, which
			// ends the drain.
			Assert.Equal("Done", enemy.tag);
			Assert.Equal("death", enemy.GetComponent<Animation>().CurrentClip);
			Host.Run(2.5f);
			Assert.True(enemy == null);
			Assert.False(bar2.playerHealth);
		}
		// The static counter must reach 2, one for each thug killed.
		Assert.Equal(2, enemyDetector.enemyCounter);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DetectEnemyNum_OnlyPunchFightLevelsStopTheEnemyAndOtherHitsStopTheDrain()
	{
		foreach (int level in new[] { 3, 8, 13, 4 })
		{
			Host.Reset();
			Host.Load(level);
			GameObject enemy = null;
			Build(() =>
			{
				enemy = Body("Thug", "Enemy", 0, 0.9f);
				Add<PlayerDetector>(enemy).tag = 2;
				Add<CharterScript>(enemy);
				Add<Animation>(enemy);
				Add<DetectEnemyNum>(Obj("Hero"));
			});
			Host.Step();
			// Levels 3, 8 and 13 are the punch-fight levels here; on level 4 the thug must keep
			// walking and enemyTag must be 1.
			bool fight = level != 4;
			Assert.Equal(fight ? 2 : 1, DetectEnemyNum.enemyTag);
			Assert.Equal(!fight, enemy.GetComponent<CharterScript>().enabled);
		}
		bar2.playerHealth = true;
		// This runs in the level 4 scene left by the loop: a wall touching the hero, not an enemy,
		// must clear the drain flag set just above.
		Body("Wall", "Untagged", 0, 0.7f);
		Host.Step();
		Assert.False(bar2.playerHealth);
		Assert.Empty(Host.Errors);
	}
}

public class EnemyCompanionTests : EnemySceneTest
{
	[Fact]
	public void CompanionController_FacesAndPunchesAnEnemyInItsReach()
	{
		GameObject buddy = null, near = null, far = null;
		AudioClip hit = new AudioClip("hit");
		Build(() =>
		{
			buddy = Obj("Buddy");
			Add<Animator>(buddy);
			Add<NavMeshAgent>(buddy);
			CompanionController c = Add<CompanionController>(buddy);
			c.player = At(Obj("Hero"), 0, -5).transform;
			c.hitsound = hit;
			near = Fighter("Enemy", 0, 1, 0);
			far = Fighter("Enemy", 0, 0, 3);
		});
		Host.Step();
		// The near enemy at x 1 is in reach and the far one at z 3 is not, so the buddy must turn
		// to face +x.
		Assert.Equal(Vector3.right, buddy.transform.forward);
		Assert.True(Anim(buddy).GetBool("isPunch"));
		Assert.True(Anim(near).GetBool("isReact"));
		// The hit sound plays on the near enemy's root AudioSource, not on its Voice child.
		Assert.Equal(new[] { hit }, near.GetComponent<AudioSource>().OneShots);
		Assert.False(Anim(far).GetBool("isReact"));
		Assert.Empty(far.GetComponent<AudioSource>().OneShots);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SecondPlayer_FollowsThePlayerChasesTheNearestEnemyAndDiesPunching()
	{
		GameObject buddy = null, hero = null, near = null;
		Material hurt = new Material("Hurt");
		Build(() =>
		{
			hero = At(Obj("Hero"), 0, 30);
			Fighter("Enemy", 0, -16, 0);
			buddy = Fighter("CPlayer", 5);
			SecondPlayer s = Add<SecondPlayer>(buddy);
			s.player = hero.transform;
			s.newmaterial = hurt;
			s.deadcharacter = Host.Prefab("Corpse");
		});
		NavMeshAgent agent = buddy.GetComponent<NavMeshAgent>();
		Host.Step();
		// The only enemy is 16 away, so the buddy must head for the hero rather than chase it.
		Assert.Equal(hero.transform.position, agent.destination);
		Assert.True(Anim(buddy).GetBool("isRuning"));
		Assert.True(Host.RunUntil(() => Anim(buddy).GetBool("isidle"), 10));

		Vector3 at = buddy.transform.position;
		Build(() =>
		{
			Fighter("Enemy", 0, at.x - 14, at.z);
			near = Fighter("Enemy", 0, at.x + 10, at.z);
		});
		Host.Step();
		// With enemies 14 and 10 away, the one at 10 must be chosen.
		Assert.Equal(near.transform.position, agent.destination);
		Assert.True(Host.RunUntil(() => Anim(buddy).GetBool("isPunch"), 10));
		SecondPlayer sp = buddy.GetComponent<SecondPlayer>();
		Host.Run(4.5f);
		// After 4.5 s of punching, the buddy's life must lie between 15 and 16; only part 0 shows
		// damage so far.
		Assert.InRange(sp.secondplayerlife, 15f, 16f);
		Assert.Same(hurt, Part(buddy, 0));
		Assert.NotSame(hurt, Part(buddy, 1));
		Assert.True(Host.RunUntil(() => buddy == null, 17));
		Assert.Single(Clones("Corpse"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SecondPlayer_ChasesTheNearestEnemyOfThisFrameAfterACloserOneWalksOff()
	{
		GameObject buddy = null, goon = null, lurker = null;
		Build(() =>
		{
			buddy = Fighter("CPlayer", 5, 0, 1);
			Add<SecondPlayer>(buddy).player = Obj("Hero").transform;
			goon = Fighter("Enemy", 0, 0, 3);
			lurker = Fighter("Enemy", 0, 8, 1);
		});
		NavMeshAgent agent = buddy.GetComponent<NavMeshAgent>();
		Host.Step();
		// The goon is 2 away and the lurker about 8, so the goon is chased first.
		Assert.Equal(goon.transform.position, agent.destination);
		goon.transform.position = new Vector3(0, 0, 40);
		Host.Step();
		// With the goon moved off to z 40, the very next step must switch to the lurker.
		Assert.Equal(lurker.transform.position, agent.destination);
		Assert.True(Anim(buddy).GetBool("isRuning"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SecondPlayer_HitsCostTheEnemyALifeOnlyDuringAnActionState()
	{
		foreach (bool action in new[] { true, false })
		{
			Host.Reset();
			GameObject buddy = null, enemy = null;
			Build(() =>
			{
				buddy = Fighter("CPlayer", 5, 0, -10);
				Add<BoxCollider>(buddy);
				Add<Rigidbody>(buddy).isKinematic = true;
				Animator a = Anim(buddy);
				// Only the punch state is tagged Action, so the idle case must cost the enemy
				// nothing.
				a.StateTags["punch"] = "Action";
				a.Play(action ? "punch" : "idle");
				SecondPlayer s = Add<SecondPlayer>(buddy);
				s.player = buddy.transform;
				s.hitpart = Obj("Fist", buddy);
				s.hitsound = new AudioClip("hit");
				enemy = Fighter("Enemy", 6, 0, 0);
				Add<BoxCollider>(enemy);
				EnemyController ec = Add<EnemyController>(enemy);
				ec.enemylifecount = 10;
				ec.bloodparticles = Host.Prefab("Blood");
			});
			Host.Step();
			// Moved to within 0.5 of the enemy at the origin, so the two boxes touch on the next
			// step.
			buddy.transform.position = new Vector3(0, 0, -0.5f);
			Host.Step();
			Assert.Equal(action ? 9 : 10, enemy.GetComponent<EnemyController>().enemylifecount);
			Assert.Equal(action ? "hit" : "", Anim(enemy).CurrentState);
			Assert.Equal(action ? 1 : 0, Clones("Blood").Length);
			Host.Run(1.1f);
			// Blood must be gone within 1.1 s in both cases.
			Assert.Empty(Clones("Blood"));
		}
		Assert.Empty(Host.Errors);
	}
}

public class EnemyCitizenTrafficTests : EnemySceneTest
{
	/// <summary>
	/// Starts the bullet 3 behind the target, moves it onto the target for one step of contact,
	/// then destroys it; each call takes three steps and gives exactly one hit.
	/// </summary>
	static void Shoot(GameObject target)
	{
		GameObject bullet = Body("Bullet", "Bullet", target.transform.position.x, target.transform.position.z - 3, rigid: true);
		Host.Step();
		bullet.transform.position = target.transform.position;
		Host.Step();
		UnityEngine.Object.Destroy(bullet);
		Host.Step();
	}

	[Fact]
	public void CitizensController_AShotCitizenDiesAndLowersTheCitizensCount()
	{
		GameObject citizen = null;
		Build(() =>
		{
			citizen = Body("Walker", "walkers", 0, 0);
			Add<CharterScript>(citizen);
			Add<Animation>(citizen).Play("walk");
			Add<CitizensController>(citizen);
		});
		Host.Step();
		// The first step must set the static citizen count to 1 for this one citizen.
		Assert.Equal(1, CitizensController.citizenslife);
		Shoot(citizen);
		Assert.False(citizen.GetComponent<CharterScript>().enabled);
		Assert.Equal("death", citizen.GetComponent<Animation>().CurrentClip);
		Assert.Equal(0, CitizensController.citizenslife);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TrafficController_ExplodesOnceAfterThreeBulletHitsAndStops()
	{
		GameObject car = null, other = null;
		Build(() =>
		{
			car = Body("Car", "traffic", 0, 0);
			Add<CharterScript>(car);
			Add<TrafficController>(car).blast = Host.Prefab("Blast");
			other = Body("Other", "traffic", 20, 0);
			Add<CharterScript>(other);
			// Both cars share one blast prefab, so Clones("Blast") counts blasts from either car.
			Add<TrafficController>(other).blast = car.GetComponent<TrafficController>().blast;
		});
		Host.Step();
		Shoot(car);
		Shoot(car);
		// Two hits must not be enough: no blast, and the car still drives.
		Assert.Empty(Clones("Blast"));
		Assert.True(car.GetComponent<CharterScript>().enabled);
		Shoot(car);
		Assert.Single(Clones("Blast"));
		Assert.False(car.GetComponent<CharterScript>().enabled);
		// Only the shot car stops; the other car on the same tag must keep driving.
		Assert.True(other.GetComponent<CharterScript>().enabled);
		Assert.Equal(0, TrafficController.trafficlife);
		Host.Run(2);
		// The blast must be removed within 2 s.
		Assert.Empty(Clones("Blast"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Trafficstop_OnlyTheHeroStopsTheCarAndTheRagdollIsHeldStill()
	{
		GameObject car = null, doll = null;
		Build(() =>
		{
			car = Obj("Car");
			Add<CharterScript>(car);
			GameObject bumper = Body("Bumper", "Untagged", 0, 0);
			// The bumper is a child of the car, and hitting the bumper must stop the CharterScript
			// on the car above it.
			bumper.transform.SetParent(car.transform, true);
			Add<trafficstop>(bumper);
			doll = Obj("Doll");
			Add<citizenrigdoll>(doll);
			Add<Rigidbody>(Obj("Arm", doll));
			Add<Rigidbody>(Obj("Leg", doll));
		});
		Host.Step();
		// One step must make every ragdoll rigidbody kinematic.
		Assert.All(doll.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
		GameObject walker = Body("Walker", "Untagged", 0, 0.5f, rigid: true);
		// A non-player walker at the bumper must leave the car moving.
		Host.Step();
		Assert.True(car.GetComponent<CharterScript>().enabled);
		Body("Hero Player", "Player", 0, -0.5f, rigid: true);
		Host.Step();
		Assert.False(car.GetComponent<CharterScript>().enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Stopthings_BumpingANamedCarPaysTenAndShowsItForOneSecond()
	{
		GameObject hero = null, cash = null;
		Build(() =>
		{
			hero = Obj("Hero", null, "Player");
			Add<CharacterController>(hero);
			cash = Obj("Cash");
			stopthings s = Add<stopthings>(hero);
			s.cashincrement = Add<TextMesh>(cash);
			cash.SetActive(false);
		});
		// Cash starts at 5; five paying cars at 10 each bring it to 55, and Police adds nothing.
		PlayerPrefs.SetInt("myCash", 5);
		int paid = 5;
		foreach (string name in new[] { "Yellow", "Hummer", "Red", "Bus", "Racer", "Police" })
		{
			GameObject car = Body(name, "traffic", 0, 0);
			Host.Step();
			bool pays = name != "Police";
			if (pays) paid += 10;
			Assert.Equal(paid, PlayerPrefs.GetInt("myCash"));
			Assert.Equal(pays, cash.activeSelf);
			Host.Run(1.05f);
			Assert.False(cash.activeSelf);
			// Destroying the car and stepping once clears the contact, so the next car begins a
			// new bump.
			UnityEngine.Object.Destroy(car);
			Host.Step();
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tyrerotate_WheelsTurnAFixedAnglePerFrame()
	{
		var cases = new (Type type, Vector3 perFrame)[]
		{
			(typeof(tyrerotate), new Vector3(10, 0, 0)), (typeof(tyrerotate1), new Vector3(0, 0, 5)),
			(typeof(tyrerotate2), new Vector3(0, 15, 0)), (typeof(tyrerotate3), new Vector3(0, 0, 15)),
			(typeof(tyrerotate4), new Vector3(0, 2, 0)), (typeof(tirerotate), new Vector3(0, 0, 5)),
			(typeof(tireroatehummer), new Vector3(5, 0, 0)),
		};
		foreach (var c in cases)
		{
			Host.Reset();
			GameObject wheel = null;
			Build(() => wheel = Obj("Wheel").AddComponent(c.type).gameObject);
			Host.Step(3);
			// Three steps at the per-frame angle must add up to Euler(perFrame × 3).
			Quaternion expected = Quaternion.Euler(c.perFrame * 3);
			// Comparing where forward and up end up fixes the rotation while ignoring the sign of
			// the quaternion, since q and −q turn vectors the same way.
			foreach (Vector3 v in new[] { Vector3.forward, Vector3.up })
				Assert.True(Vector3.Distance(expected * v, wheel.transform.localRotation * v) < 1e-3f, c.type.Name);
		}
		Assert.Empty(Host.Errors);
	}
}

public class EnemyMissileLoopTests : EnemySceneTest
{
	[Fact]
	public void Chunks_OnceRaisedTheLoopClonesAMissileRemovesItAndRaisesTheFlagAgain()
	{
		var moving = new[] { "chunks", "chunks1", "chunks2" };
		// The three moving launchers shift the missile 1 along z and wait 2.5 s; the twelve others
		// keep it in place and wait 3 s.
		string[] names = moving.Concat(new[] { 3, 4, 5, 6, 7, 8, 35, 36, 37, 38, 39, 40 }.Select(i => "chunks" + i)).ToArray();
		foreach (string name in names)
		{
			Host.Reset();
			Type type = Game.GetType(name);
			GameObject pos = null;
			Build(() =>
			{
				pos = At(Obj("MissilePos"), 3, 4);
				Component c = Obj("Launcher").AddComponent(type);
				Set(c, "Missile", Host.Prefab("Missile"));
				Set(c, "MissilePos", pos);
			});
			Host.Run(1);
			Assert.Empty(Clones("Missile"));
			// chunkschk is a public static field, so it is set with a null target; until then no
			// missile appears.
			type.GetField("chunkschk").SetValue(null, true);
			Host.Step();
			GameObject missile = Assert.Single(Clones("Missile"));
			float moved = Array.IndexOf(moving, name) >= 0 ? 1 : 0;
			Assert.Equal(new Vector3(3, 0, 4 + moved), missile.transform.position);
			Host.Run(0.12f);
			Assert.True(missile == null, name);
			// The next missile must come within 0.2 s before the end of the launcher's wait.
			float raisedAt = Time.time, wait = Array.IndexOf(moving, name) >= 0 ? 2.5f : 3f;
			Assert.True(Host.RunUntil(() => Clones("Missile").Length == 1, 4), name);
			Assert.InRange(Time.time - raisedAt, wait - 0.2f, wait);
		}
		Assert.Empty(Host.Errors);
	}
}
