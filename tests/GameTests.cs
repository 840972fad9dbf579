/*
 * Each test drives the game scripts through the stub engine: it builds tagged objects, steps
 * frames with Engine.Run, then checks positions, active flags, tags and static counters. xUnit
 * makes a new instance per test, so the constructor unloads the last scene and its coroutines,
 * resets timeScale and adds the Player object that scripts find by tag. GlobalGameHandler statics
 * are not reset, so each test sets the ones it reads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as the tests share the scene.
public class GameTests
{
	GameObject player;

	public GameTests()
	{
		Application.LoadLevel(0);
		Time.timeScale = 1;
		player = New("Player");
	}

	/// <summary>
	/// The name and the tag are made alike, and active false lets templates sit in the scene
	/// without updating or matching tag searches.
	/// </summary>
	static GameObject New(string tag, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(tag) { tag = tag };
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The first contact point, (1, 0, 0), is where EnemyAttacks expects the spark, and the
	/// collider sits on a fresh object carrying the given tag.
	/// </summary>
	static Collision Hit(string tag) => new(New(tag).AddComponent<Collider>(), new ContactPoint(new Vector3(1, 0, 0)), new ContactPoint());

	static bool[] Active(params GameObject[] objects) => objects.Select(g => g.activeSelf).ToArray();

	/// <summary>
	/// The children come in this order: 0 Sphere, 1 rotor, 2 canvas, 3 wreck (starts inactive), 4
	/// fire. The enemy sits at z 30, facing the player at the origin, and EnemyDies reads these
	/// children by index.
	/// </summary>
	static EnemyHealthController Enemy(string tag)
	{
		var e = New(tag);
		e.transform.position = new Vector3(0, 0, 30);
		New("Sphere", e).AddComponent<MeshRenderer>();
		New("rotor", e);
		var h = e.AddComponent<EnemyHealthController>();
		h.health = New("bar", New("panel", New("canvas", e))).AddComponent<Image>();
		New("wreck", e, false);
		h.fire = new[] { New("fire", e) };
		e.AddComponent<Rigidbody>();
		e.AddComponent<RotateTurret>();
		// These are inactive templates, so only fired clones are found by the EnemyBullet and
		// Spark tags.
		var bullet = New("EnemyBullet", null, false).AddComponent<MoveBulletEnemy>();
		(bullet.spark = New("Spark", null, false)).AddComponent<LifeObject>();
		e.AddComponent<CharterScript>().bullet = bullet.gameObject;
		return h;
	}

	/// <summary>
	/// Times after the kill: the fire is detached by 0.1 s, the count is 0 and the fire hidden by
	/// 2.1 s, and the fire shows again by 3.1 s. LevelSuccessFlag is still false then but true by
	/// 17.1 s.
	/// </summary>
	[Fact]
	public void EnemyDies()
	{
		GlobalGameHandler.LevelTargetCount = 2;
		GlobalGameHandler.LevelSuccessFlag = false;
		var heli = Enemy("Enemy");
		heli.IsHeli = true;
		var spin = heli.gameObject.AddComponent<RotationObject>();
		spin.enabled = false;
		heli.gameObject.AddComponent<Exposn>().pats = heli.fire;
		var robot = Enemy("Enemy");
		robot.isRobot = true;
		robot.Nos = new[] { New("nos") };
		var death = robot.gameObject.AddComponent<Animation>();
		Engine.Run(0.1f);
		heli.healthValue = robot.healthValue = 0;
		Engine.Run(0.1f);
		var t = heli.transform;
		var forward = t.forward;
		Assert.Equal(0, heli.health.fillAmount);
		Assert.False(t.GetChild(0).GetComponent<MeshRenderer>().enabled || heli.GetComponent<RotateTurret>().enabled || heli.GetComponent<CharterScript>().enabled || robot.Nos[0].activeSelf);
		Assert.True(heli.GetComponent<Rigidbody>().useGravity && spin.enabled && death.IsPlaying("Death"));
		Assert.Null(heli.fire[0].transform.parent);
		Engine.Run(2f);
		Assert.Equal(0, GlobalGameHandler.LevelTargetCount);
		Assert.NotEqual(forward, t.forward);
		Assert.Equal(new[] { false, true, false }, Active(t.GetChild(2).gameObject, t.GetChild(3).gameObject, heli.fire[0]));
		Engine.Run(1f);
		Assert.True(heli.fire[0].activeSelf);
		Assert.False(GlobalGameHandler.LevelSuccessFlag);
		Engine.Run(14f);
		Assert.True(GlobalGameHandler.LevelSuccessFlag);
	}

	[Fact]
	public void CarIsWrecked()
	{
		var car = Enemy("EnemyCar1");
		car.gameObject.AddComponent<EnemyVehicalControls>();
		Engine.Run(0.1f);
		// RotateTurret, added earlier, turns forward to (0, 0, -1) before EnemyVehicalControls
		// moves, so five frames at speed 10 bring z from 30 to 29.
		Assert.True(car.transform.position.z < 30);
		car.healthValue = 0;
		Engine.Run(0.02f);
		var at = car.transform.position;
		Engine.Run(0.1f);
		Assert.Equal(at, car.transform.position);
		Assert.True(car.fire[0].activeSelf);
		Assert.Equal("Dead", car.tag);
		Assert.Equal(0, car.health.fillAmount);
	}

	/// <summary>
	/// One player hit at levels 2, 5, 6 and 7 leaves 97, 95, 96 and 96 of the 100 health.
	/// </summary>
	[Theory]
	[InlineData(2, 97)]
	[InlineData(5, 95)]
	[InlineData(6, 96)]
	[InlineData(7, 96)]
	public void EnemyAttacks(int level, float left)
	{
		GlobalGameHandler.LevelNo = level;
		GlobalGameHandler.damage_player = 100;
		var enemy = Enemy("Enemy");
		// 2.1 s gives exactly one shot (fireRate 2), and the turret looks from z 30 at the origin,
		// so its normalized forward z is exactly -1.
		Engine.Run(2.1f);
		Assert.Equal(-1, enemy.transform.forward.z);
		var bullet = Assert.Single(GameObject.FindGameObjectsWithTag("EnemyBullet"));
		var z = bullet.transform.position.z;
		Engine.Run(9.8f);
		// 294 units in 9.8 s is 490 frames of 0.6 units each, or 30 units per second.
		Assert.Equal(z - 294, bullet.transform.position.z, 0.1f);
		Engine.Run(0.2f);
		var bullets = GameObject.FindGameObjectsWithTag("EnemyBullet");
		Assert.DoesNotContain(bullet, bullets);

		bullets[0].SendMessage("OnCollisionEnter", Hit("wall"));
		bullets[1].SendMessage("OnCollisionEnter", Hit("Player"));
		Engine.Run(0.02f);
		Assert.Equal(left, GlobalGameHandler.damage_player);
		Assert.Empty(bullets.Take(2).Intersect(GameObject.FindGameObjectsWithTag("EnemyBullet")));
		var sparks = GameObject.FindGameObjectsWithTag("Spark");
		Assert.Equal(2, sparks.Length);
		Assert.Equal(new Vector3(1, 0, 0), sparks[0].transform.position);
		Engine.Run(2f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Spark"));
	}

	[Fact]
	public void EnemyScriptPushesBackFromRobot()
	{
		var e = New("enemy");
		var body = e.AddComponent<Rigidbody>();
		e.AddComponent<EnemyScript>();
		e.SendMessage("OnCollisionEnter", Hit("Player"));
		Assert.Equal(0, body.velocity.x);
		e.SendMessage("OnCollisionEnter", Hit("Robot"));
		Assert.Equal(-50, body.velocity.x);
	}

	[Fact]
	public void EnvControllerSpawnsEveryFrame()
	{
		var env = New("env").AddComponent<EnvController>();
		env.transform.position = new Vector3(1, 2, 3);
		env.prefeb = New("Env", null, false);
		// 0.06 s is three frames at 0.02 s, with one clone per frame, and the inactive template is
		// not counted.
		Engine.Run(0.06f);
		var spawned = GameObject.FindGameObjectsWithTag("Env");
		Assert.Equal(3, spawned.Length);
		Assert.Equal(env.transform.position, spawned[0].transform.position);
	}

	[Fact]
	public void Level2WaypointCourse()
	{
		GlobalGameHandler.LevelNo = 2;
		var skin = New("polySurface1", player).AddComponent<SkinnedMeshRenderer>();
		var level = New("level").AddComponent<Level2controller>();
		level.Cars = new[] { New("car") };
		level.Waypoints = new[] { New("w0"), New("w1"), New("w2") };
		foreach (var w in level.Waypoints) w.AddComponent<SphereCollider>().gameObject.AddComponent<MeshRenderer>();
		level.Mat2 = level.DogDust = new Material();
		Engine.Run(0.02f);
		Assert.Same(level.DogDust, skin.material);
		Assert.False(level.Cars[0].activeSelf);
		bool[] Live() => level.Waypoints.Select(w => w.activeSelf && w.GetComponent<SphereCollider>().enabled && w.GetComponent<MeshRenderer>().material == level.Mat2).ToArray();
		Assert.Equal(new[] { true, false, false }, Live());
		// Each Level2Fun call retires the live waypoint and lights the next, so after the third
		// call none is live and WayCount is 3.
		level.Level2Fun();
		Assert.Equal(new[] { false, true, false }, Live());
		level.Level2Fun();
		level.Level2Fun();
		Assert.Equal(new[] { false, false, false }, Live());
		Assert.Equal(3, Level2controller.WayCount);
	}

	[Fact]
	public void LightBlinks()
	{
		var light = New("light");
		New("switch").AddComponent<LightContorl>().lightt = light;
		// The light is off by 1.1 s, still off at 1.7 s and on again by 1.9 s. With timeScale 0,
		// both deltaTime and the coroutine clock stop, so the light keeps its state.
		Engine.Run(1.1f);
		Assert.False(light.activeSelf);
		Engine.Run(0.6f);
		Assert.False(light.activeSelf);
		Engine.Run(0.2f);
		Assert.True(light.activeSelf);
		Time.timeScale = 0;
		Engine.Run(2f);
		Assert.True(light.activeSelf);
	}

	[Fact]
	public void LoadSceneLoadsLevel3()
	{
		New("loader").AddComponent<LoadScene>();
		Engine.Run(0.02f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LookAtFacesTarget()
	{
		var look = New("camera").AddComponent<LookAt>();
		// This first frame runs Start before t is set. The camera at the origin then looks at (3,
		// 0, 0), whose normalized direction is (1, 0, 0).
		Engine.Run(0.02f);
		look.t = player.transform;
		player.transform.position = new Vector3(3, 0, 0);
		Engine.Run(0.02f);
		Assert.Equal(new Vector3(1, 0, 0), look.transform.forward);
	}

	[Fact]
	public void ModeSelection()
	{
		var menu = New("menu").AddComponent<MainMenuController>();
		menu.MainMenuPanal = New("main");
		menu.ModeSelection = New("select");
		var modes = menu.gameObject.AddComponent<ModeController>();
		modes.Modes = new[] { New("m0"), New("m1") };
		Engine.Run(0.02f);
		Assert.Equal(new[] { false, false }, Active(modes.Modes));
		modes.SelectModeNo(1);
		Assert.Equal(new[] { false, false, true }, Active(menu.ModeSelection, modes.Modes[0], modes.Modes[1]));
		modes.BackToModeSelection();
		Assert.Equal(new[] { false, true, false, false }, Active(menu.MainMenuPanal, menu.ModeSelection, modes.Modes[0], modes.Modes[1]));
		Assert.Equal(-1, modes.mode);
	}

	[Fact]
	public void ObjectControllerActivatesObjects()
	{
		var o = New("o", null, false);
		New("controller").AddComponent<ObjectController>().obj = new[] { o };
		Engine.Run(0.02f);
		Assert.True(o.activeSelf);
	}
}
