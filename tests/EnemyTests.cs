/*
 * Builds enemy, gangster, civilian, police-helper and intro-camera setups in the gameplay scene
 * and checks what they do to the player's health, the scene objects and the shared Constants
 * flags. Level sets Constants.Level to 1, opens the scene and adds Cube1 at the origin, an object
 * tagged FireToPlayer and a Sphere 1.6 above the origin. Body and Enemy then build a rig with an
 * Animation, an AudioSource and two Rigidbody bones, so the ragdoll state can be read. Time moves
 * only through Host.Frame and Host.Run, so each assertion holds at a chosen point on the game
 * clock.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Enemies and helpers are put into the host's gameplay scene, whose player stands at the origin
/// with its health, HUD and GameController.
/// </summary>
public class EnemyTests : Scene
{
	/// <summary>
	/// Reads the player's health from the PlayerHealth singleton. The assertions expect 10 before
	/// any hit and one point less per shot.
	/// </summary>
	static int Health { get { return PlayerHealth.Instance.startingHealth; } }

	/// <summary>
	/// Constants.Level is set before Open, so the scene is opened as level 1. The default scene is
	/// Scene1.
	/// </summary>
	static void Level(string scene = "Scene1")
	{
		Constants.Level = 1;
		Open(scene);
		Make("Cube1").transform.position = Vector3.zero;
		Make("FireToPlayer").tag = "FireToPlayer";
		// Sphere sits at height 1.6, the same height the line-of-sight test gives its wall, on the
		// line between an enemy and the origin.
		Make("Sphere").transform.position = new Vector3(0, 1.6f, 0);
	}

	static GameObject Body(string name, Vector3 position)
	{
		GameObject g = Make(name);
		g.transform.position = position;
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		// Two child bones carry Rigidbodies for the ragdoll assertions: kinematic while the body
		// is alive, free and under gravity once it is killed.
		for (int i = 0; i < 2; i++) Make("Bone", g).AddComponent<Rigidbody>();
		return g;
	}

	static EnemyAi Enemy(Vector3 position)
	{
		GameObject g = Body("Enemy", position);
		// With Body's two bones this gives six part children ahead of Eye and Muzzle, which is why
		// the count starts at 2.
		for (int i = 2; i < 6; i++) Make("Part", g);
		Make("Eye", g).transform.localPosition = new Vector3(0, 1.3f, 0);
		EnemyAi ai = g.AddComponent<EnemyAi>();
		ai.anim = new AnimationClip { name = "Idle" };
		// The fire effect is instantiated from this object, and the tests find each copy by the
		// name EnemyFire(Clone).
		ai.fireParticles = Host.Prefab(Make("EnemyFire"));
		ai.firePosition = Make("Muzzle", g);
		ai.firePosition.transform.localPosition = new Vector3(0, 1.3f, 0.5f);
		ai.muzzleTransform = ai.firePosition.transform;
		return ai;
	}

	/// <summary>
	/// Counts live objects with exactly this name, to check how many clones of an effect or bullet
	/// exist at a given moment.
	/// </summary>
	static int Count(string name) { return Host.Objects().Count(g => g.name == name); }

	[Fact]
	public void EnemyAiTurnsToThePlayerAndShootsOnceEveryThreeSeconds()
	{
		Level();
		// At z = 20 facing the origin, the enemy should turn to a yaw of 180. It fires on the
		// first frame, costing one health point, and the effect is parented to the shooter.
		EnemyAi ai = Enemy(new Vector3(0, 0, 20));
		Host.Frame(Step);
		Assert.True(ai.GetComponent<Animation>().IsPlaying("Shot_Rifle"));
		Assert.All(ai.transform.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
		Assert.Equal(180, ai.transform.eulerAngles.y, 1);
		Assert.True(ai.GetComponent<AudioSource>().isPlaying);
		GameObject effect = Find("EnemyFire(Clone)");
		Assert.Equal(ai.transform, effect.transform.parent);
		Assert.Equal(9, Health);
		Host.Frame(Step);
		// A velocity of -100 on z means the bullet travels from z = 20 toward the player at the
		// origin.
		Assert.Equal(-100, Find("Bullet(Clone)").GetComponent<Rigidbody>().velocity.z, 1);

		// The next shot must come three seconds after the first. At 2.5 s health is still 9 and
		// the effect is gone; at 3.1 s it is 8.
		Host.Run(2.5f);
		Assert.Equal(9, Health);
		Assert.Equal(0, Count("EnemyFire(Clone)"));
		Host.Run(0.6f);
		Assert.Equal(8, Health);
	}

	/// <summary>
	/// The wall on layer 10 does not block the enemy's cast, yet no shot comes in the first second.
	/// Once Constants.firing is set, the enemy fires within 0.1 s.
	/// </summary>
	[Fact]
	public void EnemyAiCastsOnEveryLayerButTenAndAttacksOnlyWhenTheRulesAllow()
	{
		Level();
		EnemyAi ai = Enemy(new Vector3(0, 0, 40));
		GameObject wall = Make("Wall");
		wall.transform.position = new Vector3(0, 1.6f, 20);
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		wall.layer = 10;
		Host.Run(1);
		Assert.Equal(10, Health);
		Constants.firing = true;
		Host.Run(0.1f);
		Assert.Equal(9, Health);

		// On layer 0 the wall blocks the line of sight: 3.1 s pass without damage. Setting
		// enemyHitCounter to 1 then lets the enemy shoot anyway.
		wall.layer = 0;
		Host.Run(3.1f);
		Assert.Equal(9, Health);
		ai.enemyHitCounter = 1;
		Host.Run(0.1f);
		Assert.Equal(8, Health);

		// Pause and then game-over each stop attacks, even though the three-second interval has
		// passed.
		Constants.gamepause = true;
		Host.Run(3.1f);
		Assert.Equal(8, Health);
		Constants.gamepause = false;
		Constants.gameover = true;
		Host.Run(3.1f);
		Assert.Equal(8, Health);
	}

	/// <summary>
	/// Enemy at z = 100 is turned side-on. The car attack plays the rifle clip and one fire effect,
	/// but spawns no bullet and leaves health at 10.
	/// </summary>
	[Fact]
	public void AttackOnTheCarShootsWithoutDamageOrBullet()
	{
		Level();
		EnemyAi ai = Enemy(new Vector3(0, 0, 100));
		ai.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame(Step);
		ai.EnemyAttacksOnCar();
		Host.Frame(Step);
		Assert.True(ai.GetComponent<Animation>().IsPlaying("Shot_Rifle"));
		Assert.Equal(1, Count("EnemyFire(Clone)"));
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal(10, Health);
	}

	[Fact]
	public void TheKilledPlayerEndsTheLevelThroughPlayerHealth()
	{
		Level();
		// The enemy 4 units away hits every three seconds, so ten points take shots at 0, 3 … 27
		// s. After 26 s one point is left; after 29 s health is 0 and gameover is set. The fail
		// dialog appears about two seconds later.
		Enemy(new Vector3(0, 0, 4));
		Host.Run(26);
		Assert.False(Constants.gameover);
		Host.Run(3);
		Assert.Equal(0, Health);
		Assert.True(Constants.gameover);
		Host.Run(2.1f);
		Assert.NotNull(Find("LevelFailBg"));
	}

	[Fact]
	public void EnemyAiRayCastRunsOnceThePlayerFiresAndShootsInItsFiringState()
	{
		Level();
		// Runner waits with hoMove speed 0 and a kinematic ragdoll until the player fires.
		GameObject g = Body("Runner", new Vector3(0, 0, 20));
		g.transform.rotation = Quaternion.Euler(0, 180, 0);
		g.AddComponent<BoxCollider>().size = new Vector3(1, 1.8f, 1);
		hoMove mover = g.AddComponent<hoMove>();
		mover.speed = 0;
		EnemyAiRayCast ai = g.AddComponent<EnemyAiRayCast>();
		ai.run = new AnimationClip { name = "Run" };
		ai.fireParticles = Host.Prefab(Make("EnemyFire"));
		ai.firePosition = Make("Muzzle", g);
		Host.Run(1);
		Assert.Equal(0, mover.speed);
		Assert.True(g.transform.GetComponentsInChildren<Rigidbody>().All(r => r.isKinematic));

		// One frame after firing, hoMove gets speed 3 and the run clip, which hoMove itself plays
		// on the next frame.
		Constants.firing = true;
		Host.Frame(Step);
		Assert.Equal(3, mover.speed);
		Assert.Equal(ai.run, mover.walkAnim);
		Host.Frame(Step);
		Assert.True(g.GetComponent<Animation>().IsPlaying("Run"));
		Assert.Equal(10, Health);

		// With isFiringState set, hoMove's Update returns before moving, so the position stays at
		// stand while the enemy shoots every three seconds.
		mover.isFiringState = true;
		Vector3 stand = g.transform.position;
		Host.Frame(Step);
		Assert.True(g.GetComponent<Animation>().IsPlaying("Shot_Rifle"));
		Assert.Equal(9, Health);
		Assert.Equal(g.transform, Find("EnemyFire(Clone)").transform.parent);
		Host.Run(2.9f);
		Assert.Equal(9, Health);
		Host.Run(0.2f);
		Assert.Equal(8, Health);
		Assert.Equal(stand, g.transform.position);
	}

	/// <summary>
	/// Distance to the player chooses the animation: at 70 it idles, at 50 it aims without firing,
	/// at 40 it fires on the three-second cycle. Setting enemyKill stops the firing and leaves
	/// Death playing.
	/// </summary>
	[Fact]
	public void GangsterFiresAimsOrIdlesByDistance()
	{
		Level();
		GameObject g = Body("Gangster", new Vector3(0, 0, 70));
		GangsterAI ai = g.AddComponent<GangsterAI>();
		ai.fireParticles = Host.Prefab(Make("EnemyFire"));
		ai.firePosition = Make("Muzzle", g);
		Host.Frame(Step);
		Assert.True(g.GetComponent<Animation>().IsPlaying("Idle"));
		g.transform.position = new Vector3(0, 0, 50);
		Host.Frame(Step);
		Assert.True(g.GetComponent<Animation>().IsPlaying("aim"));
		Assert.Equal(10, Health);
		g.transform.position = new Vector3(0, 0, 40);
		Host.Frame(Step);
		Assert.True(g.GetComponent<Animation>().IsPlaying("Firing"));
		Assert.Equal(g.transform, Find("EnemyFire(Clone)").transform.parent);
		Host.Run(2.9f);
		Assert.Equal(9, Health);
		Host.Run(0.2f);
		Assert.Equal(8, Health);

		ai.enemyKill = true;
		g.GetComponent<Animation>().Play("Death");
		Host.Run(3.1f);
		Assert.Equal(8, Health);
		Assert.True(g.GetComponent<Animation>().IsPlaying("Death"));
	}

	[Fact]
	public void ACivilianFallsAsARagdollWhenKilled()
	{
		// Needs no Level call, since the civilian uses nothing from the scene. CivilianKill stops
		// the walk and releases each bone to gravity.
		GameObject g = Body("Civilian", Vector3.zero);
		CivilianMovement civilian = g.AddComponent<CivilianMovement>();
		g.GetComponent<Animation>().Play("Walk");
		Host.Frame(Step);
		Assert.All(g.transform.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
		civilian.CivilianKill();
		Assert.False(g.GetComponent<Animation>().IsPlaying("Walk"));
		Assert.All(g.transform.GetComponentsInChildren<Rigidbody>(), r => Assert.True(!r.isKinematic && r.useGravity));
	}

	[Fact]
	public void ThePoliceHelperTakesOverAndHandsBackAtHisDestination()
	{
		Level();
		GameController game = Get<GameController>("GameController");
		GameObject police = Make("Policeman");
		police.transform.position = new Vector3(0, 0, -10);
		police.AddComponent<Animation>();
		police.AddComponent<NavMeshAgent>();
		GameObject target1 = Make("Target1");
		target1.transform.position = new Vector3(0, 0, -5);
		// The policeman walks to Target1. Within 3 s he and the target are gone, and the player
		// stands where Target1 was.
		police.AddComponent<PoliceManScript>().destination = target1.transform;
		game.player3rdPerson = police;
		game.target2 = Make("Target2");
		game.target2.transform.position = new Vector3(0, 0, 20);
		game.target2.SetActive(false);
		Host.Run(3);
		Assert.Null(Find("Policeman"));
		Assert.Null(Find("Target1"));
		// Positions are compared through Vector3.ToString's rounding, so small float drift does
		// not fail the check.
		Assert.Equal(new Vector3(0, 0, -5).ToString(), Find("Player").transform.position.ToString());

		float handOff = police.transform.position.z;
		// After playerActiveAgain, the player is still there at 3.4 s but gone at 3.6 s, along
		// with the UI and controls. The policeman returns and runs past his hand-off point toward
		// Target2.
		Host.Send(game, "playerActiveAgain");
		Host.Run(3.4f);
		Assert.NotNull(Find("Player"));
		Host.Run(0.2f);
		Assert.Null(Find("Player"));
		Assert.Null(Find("UI"));
		Assert.Null(Find("Player Controls"));
		Assert.Null(Find("JoyStick"));
		Assert.NotNull(Find("Policeman"));
		Host.Run(1);
		Assert.True(police.GetComponent<Animation>().IsPlaying("RunLoop"));
		Assert.True(police.transform.position.z > handOff);

		// Once he reaches Target2, both are removed and the player is placed there. PlayerActive
		// is set and the HUD, cameras and controls are back.
		Host.Run(10);
		Assert.Null(Find("Policeman"));
		Assert.Null(Find("Target2"));
		Assert.True(Constants.PlayerActive);
		Assert.Equal(new Vector3(0, 0, 20).ToString(), Find("Player").transform.position.ToString());
		foreach (string name in new[] { "UI", "HudCamera", "MiniMapCam", "Player Controls", "JoyStick" }) Assert.NotNull(Find(name));
	}

	[Fact]
	public void TheIntroCameraHandsOverWhenItsAnimationEnds()
	{
		Level();
		GameController game = Get<GameController>("GameController");
		// With the gameplay objects hidden, the intro camera clears Constants.anim on its first
		// frame.
		foreach (GameObject g in new[] { game.Player, game.UI, game.HudCamera, game.minimap, game.PlayerControls, game.joyStick }) g.SetActive(false);
		CameraSmoothScript intro = Make("IntroCamera").AddComponent<CameraSmoothScript>();
		Constants.anim = true;
		Host.Frame(Step);
		Assert.False(Constants.anim);

		// onCompleteAnimation sets anim again, removes the intro camera and shows the player, UI,
		// HUD camera and minimap, but not the controls.
		Host.Send(intro, "onCompleteAnimation");
		Assert.True(Constants.anim);
		Assert.Null(Find("IntroCamera"));
		foreach (string name in new[] { "Player", "UI", "HudCamera", "MiniMapCam" }) Assert.NotNull(Find(name));
		Assert.Null(Find("Player Controls"));

		// Reactivated so it can receive AnimFinish. Clearing anim lets the test see it set again
		// when the six-second wait ends, between 5.9 and 6.1 s.
		intro.gameObject.SetActive(true);
		Constants.anim = false;
		Host.Send(intro, "AnimFinish");
		Host.Run(5.9f);
		Assert.False(Constants.anim);
		Host.Run(0.2f);
		Assert.True(Constants.anim);
		Assert.NotNull(Find("Player Controls"));
		Assert.NotNull(Find("JoyStick"));
		Assert.Null(Find("IntroCamera"));
	}
}
