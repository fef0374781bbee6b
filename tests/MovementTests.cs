/*
 * Checks the player's movement pieces on their own, without a loaded scene: the on-screen joystick
 * under mouse and touch, the walker it drives, time-scale recovery, the aim scripts, gun sway, the
 * bullet camera, a door, breaking glass and two guns. Stick puts a camera at the origin and a knob
 * with a collider 10 units ahead, then runs one frame. Aimer does the same for an aim script with
 * sensitivity 2. Input reaches the scripts through Host's mouse, touch, axis, button and key
 * hooks, and Host.Platform(Android) selects the touch path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// A camera at the origin looks down +z; Pixel gives the screen point of a spot 10 units ahead.
/// </summary>
public class MovementTests : Scene
{
	/// <summary>
	/// Depth 10 is the knob's own depth, so screen input lands on the knob's plane. Pixel(0, 0) is
	/// the knob's centre.
	/// </summary>
	static Vector3 Pixel(float x, float y) { return ScreenPoint(new Vector3(x, y, 10)); }

	static JoyStick Stick()
	{
		GameObject camera = Make("Camera");
		camera.AddComponent<Camera>();
		GameObject knob = Make("Stick");
		knob.transform.position = new Vector3(0, 0, 10);
		knob.AddComponent<BoxCollider>();
		JoyStick stick = knob.AddComponent<JoyStick>();
		stick.cameraObject = camera;
		// One frame lets the stick's start-up code run before the test feeds input.
		Host.Frame(Step);
		return stick;
	}

	[Fact]
	public void TheMouseDragsTheStickWithinItsRadiusAndReleaseReturnsIt()
	{
		JoyStick stick = Stick();
		Host.Mouse(Pixel(1, 0), true);
		Host.Frame(Step);
		// The press at 1 starts the drag. The move to 2.5 reads x 0.5, which fits a 1.5-unit move
		// against the 3-unit radius checked below.
		Host.Mouse(Pixel(2.5f, 0), true);
		Host.Frame(Step);
		Assert.Equal(0.5f, stick.GetPosition().x, 2);
		// Dragging to 9 holds the knob 3 units from its centre, with reading magnitude 1. Release
		// returns the reading to 0.
		Host.Mouse(Pixel(9, 0), true);
		Host.Frame(Step);
		Assert.Equal(1, stick.GetPosition().magnitude, 2);
		Assert.Equal(3, Vector3.Distance(stick.transform.position, new Vector3(0, 0, 10)), 2);
		Host.Mouse(Pixel(9, 0), false);
		Host.Frame(Step);
		Assert.Equal(0, stick.GetPosition().magnitude, 3);
	}

	[Fact]
	public void OnAPhoneOnlyTheFingerThatBeganOnTheStickMovesIt()
	{
		Host.Platform(RuntimePlatform.Android);
		JoyStick stick = Stick();
		// Finger 2 began 5 units off the knob, so its later moves are ignored.
		Host.Touches(new Touch { position = Pixel(5, 0), phase = TouchPhase.Began, fingerId = 2 });
		Host.Frame(Step);
		Host.Touches(new Touch { position = Pixel(6, 0), phase = TouchPhase.Moved, fingerId = 2 });
		Host.Frame(Step);
		Assert.Equal(0, stick.GetPosition().magnitude, 3);

		// Finger 1 began on the knob. Its 1.5-unit move down reads y -0.5, while finger 2's move
		// in the same frame has no effect.
		Host.Touches(new Touch { position = Pixel(0, 0), phase = TouchPhase.Began, fingerId = 1 });
		Host.Frame(Step);
		Host.Touches(new Touch { position = Pixel(0, -1.5f), phase = TouchPhase.Moved, fingerId = 1 }, new Touch { position = Pixel(8, 0), phase = TouchPhase.Moved, fingerId = 2 });
		Host.Frame(Step);
		Assert.Equal(-0.5f, stick.GetPosition().y, 2);
		Assert.Equal(0, stick.GetPosition().x, 2);
		Host.Touches(new Touch { position = Pixel(0, -1.5f), phase = TouchPhase.Ended, fingerId = 1 });
		Host.Frame(Step);
		Assert.Equal(0, stick.GetPosition().magnitude, 3);

		Host.Touches(new Touch { position = Pixel(0, 0), phase = TouchPhase.Began, fingerId = 3 });
		Host.Frame(Step);
		Host.Touches(new Touch { position = Pixel(1, 0), phase = TouchPhase.Moved, fingerId = 3 });
		Host.Frame(Step);
		// Once gamecomplete is set, a finger still held on the stick leaves the reading at 0.
		Constants.gamecomplete = true;
		Host.Touches(new Touch { position = Pixel(1, 0), phase = TouchPhase.Stationary, fingerId = 3 });
		Host.Frame(Step);
		Assert.Equal(0, stick.GetPosition().magnitude, 3);
	}

	[Fact]
	public void TheStickAndArrowKeysWalkTurnAndGravityPulls()
	{
		JoyStick stick = Stick();
		GameObject walker = Make("Walker");
		walker.AddComponent<AudioSource>();
		JoyStickObjectMovementScript walk = walker.AddComponent<JoyStickObjectMovementScript>();
		walk.moveJoystickObject = stick.gameObject;
		walk.jumpSpeed = 13;
		Host.Frame(Step);
		Assert.NotNull(walker.GetComponent<CharacterController>());

		// Knob 1.5 up walks 2.5 units in one second. There is no floor, so gravity pulls the
		// walker more than 6 units down in the next second.
		stick.transform.position = new Vector3(0, 1.5f, 10);
		Host.Run(1);
		Assert.Equal(2.5f, walker.transform.position.z, 1);
		// Down and slightly right turns the walker 5 degrees while it backs away. Straight right
		// only turns it.
		stick.transform.position = new Vector3(0.3f, -1.5f, 10);
		Host.Run(1);
		Assert.Equal(5, walker.transform.eulerAngles.y, 1);
		Assert.True(walker.transform.position.z < 2.5f);
		Assert.True(walker.transform.position.y < -6);
		Vector3 turning = walker.transform.position;
		stick.transform.position = new Vector3(1.5f, 0, 10);
		Host.Run(1);
		Assert.Equal(0, Vector3.Distance(new Vector3(turning.x, 0, turning.z), new Vector3(walker.transform.position.x, 0, walker.transform.position.z)), 1);

		stick.transform.position = new Vector3(0, 0, 10);
		Host.Frame(Step);
		Vector3 start = walker.transform.position;
		// The up arrow alone walks 3 units in one second and plays the walker's audio.
		// BackwordMove walks the same distance back.
		Host.KeyDown(KeyCode.UpArrow);
		Host.Run(1);
		Host.KeyUp(KeyCode.UpArrow);
		Host.Frame(Step);
		Assert.Equal(3, Vector3.Distance(new Vector3(start.x, 0, start.z), new Vector3(walker.transform.position.x, 0, walker.transform.position.z)), 1);
		Assert.True(walker.GetComponent<AudioSource>().isPlaying);
		walk.BackwordMove();
		Host.Run(1);
		walk.BackwordMoveStop();
		Assert.Equal(0, Vector3.Distance(new Vector3(start.x, 0, start.z), new Vector3(walker.transform.position.x, 0, walker.transform.position.z)), 1);

		float y = walker.transform.position.y;
		// Jump takes a null argument and lifts the walker on the next frame, using the jumpSpeed
		// of 13 set above.
		walk.JumbButton_OnClick(null);
		Host.Frame(Step);
		Assert.True(walker.transform.position.y > y);

		// With no floor, a bare testCharacterController falls between 6.4 and 6.7 units in one
		// second of frames.
		testCharacterController faller = Make("Faller").AddComponent<testCharacterController>();
		faller.gameObject.AddComponent<CharacterController>();
		Host.Run(1);
		Assert.InRange(faller.transform.position.y, -6.7f, -6.4f);
	}

	[Fact]
	public void SlowedTimeEasesBackToOne()
	{
		JoyStick stick = Stick();
		GameObject walker = Make("Walker");
		walker.AddComponent<AudioSource>();
		walker.AddComponent<JoyStickObjectMovementScript>().moveJoystickObject = stick.gameObject;
		// Time scale 0.2 rises to 0.26 after two frames and reaches 1 within a second. While
		// paused it stays at 0.2.
		Time.timeScale = 0.2f;
		Host.Frame(Step);
		Host.Frame(Step);
		Assert.Equal(0.26f, Time.timeScale, 3);
		Host.Run(1);
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0.2f;
		Constants.gamepause = true;
		Host.Run(1);
		Assert.Equal(0.2f, Time.timeScale);
	}

	/// <summary>
	/// Sensitivity 2 and a main camera exist before the script is added, and one frame runs its
	/// start-up. A second call reuses the camera.
	/// </summary>
	static T Aimer<T>() where T : MonoBehaviour, new()
	{
		Constants.senstivity = 2;
		if (Camera.main == null) Make("MainCamera").AddComponent<Camera>().tag = "MainCamera";
		T aim = Make("Aim").AddComponent<T>();
		Host.Frame(Step);
		return aim;
	}

	[Fact]
	public void TheMouseTurnsTheViewWithThePitchHeldWithinSixtyDegrees()
	{
		var aims = new System.Collections.Generic.List<MonoBehaviour>();
		// Both aim scripts get the same checks. Mouse X 2 turns yaw 30, and Mouse Y 1 pitches to
		// 345 (-15). Ten more would reach -165 but is held at 300 (-60), and -3 brings it back 45
		// degrees to 345.
		foreach (System.Func<MonoBehaviour> make in new System.Func<MonoBehaviour>[] { Aimer<SmoothRotationScript>, Aimer<GunRotationOnTouch> })
		{
			MonoBehaviour aim = make();
			aims.Add(aim);
			Host.Axis("Mouse X", 2);
			Host.Axis("Mouse Y", 1);
			Host.Frame(Step);
			Assert.Equal(30, aim.transform.localEulerAngles.y, 1);
			Assert.Equal(345, aim.transform.localEulerAngles.x, 1);
			Host.Axis("Mouse Y", 10);
			Host.Frame(Step);
			Assert.Equal(300, aim.transform.localEulerAngles.x, 1);
			Host.Axis("Mouse Y", -3);
			Host.Frame(Step);
			Assert.Equal(345, aim.transform.localEulerAngles.x, 1);
			Host.Axis("Mouse X", 0);
			Host.Axis("Mouse Y", 0);
		}
		// A new Constants.senstivity reaches both scripts' speed on the next frame.
		Constants.senstivity = 0.5f;
		Host.Frame(Step);
		Assert.Equal(0.5f, ((SmoothRotationScript)aims[0]).speed);
		Assert.Equal(0.5f, ((GunRotationOnTouch)aims[1]).speed);
	}

	[Fact]
	public void OnAndroidTouchesTurnTheViewSmoothlyButNotWhilePaused()
	{
		Host.Platform(RuntimePlatform.Android);
		SmoothRotationScript view = Aimer<SmoothRotationScript>();
		// A 5-pixel swipe turns the view 10 degrees in all, part on the first frame and the rest
		// over the following frames. While paused, a new swipe turns nothing.
		Host.Touches(new Touch { position = new Vector2(600, 200), deltaPosition = new Vector2(5, 0) });
		Host.Frame(Step);
		float early = view.transform.localEulerAngles.y;
		Host.Run(2);
		Assert.True(early > 0 && early < 9);
		Assert.Equal(10, view.transform.localEulerAngles.y, 0);

		Constants.gamepause = true;
		Host.Touches(new Touch { position = new Vector2(600, 200), deltaPosition = new Vector2(5, 0) });
		Host.Run(2);
		Assert.Equal(10, view.transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void TheGunTurnsByTouchOnlyFromTheTouchAreaRightOfTheFirstQuarter()
	{
		Host.Platform(RuntimePlatform.Android);
		GunRotationOnTouch gun = Aimer<GunRotationOnTouch>();
		gun.eventSystem = Make("EventSystem").AddComponent<EventSystem>();
		Touch drag = new Touch { position = new Vector2(600, 200), deltaPosition = new Vector2(5, 0) };
		// Nothing turns until the event system's selected object is TouchArea. A touch at x 100 is
		// ignored even then, while a swipe at x 600 sets rotx to -10 and yaw to 10.
		Host.Touches(drag);
		Host.Run(1);
		Assert.Equal(0, gun.rotx);
		gun.eventSystem.currentSelectedGameObject = Make("TouchArea");
		Host.Touches(new Touch { position = new Vector2(100, 200), deltaPosition = new Vector2(5, 0) });
		Host.Frame(Step);
		Assert.Equal(0, gun.rotx);
		Host.Touches(drag);
		Host.Run(2);
		Assert.Equal(-10, gun.rotx);
		Assert.Equal(10, gun.transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void TheGunSwaysAndSpinsInGameTime()
	{
		GameObject gun = Make("Gun");
		gun.AddComponent<GunSway>();
		gun.AddComponent<gunRotationScript>();
		// Sway and spin follow game time. After 0.2 s the gun has moved sideways and rolled 10
		// degrees; with pause on and time scale 0, neither changes.
		Host.Run(0.2f);
		Assert.NotEqual(0, gun.transform.localPosition.x);
		Assert.Equal(10, gun.transform.localEulerAngles.z, 1);
		Vector3 position = gun.transform.localPosition;
		Constants.gamepause = true;
		Time.timeScale = 0;
		Host.Run(0.2f);
		Assert.Equal(position.ToString(), gun.transform.localPosition.ToString());
		Assert.Equal(10, gun.transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void TheBulletCameraFollowsTheNewestBulletFromBehindAndAbove()
	{
		GameObject camera = Make("BulletCamera");
		camera.AddComponent<SmoothFollowCSharp>();
		// With no bullet, the camera stays at the origin.
		Host.Frame(Step);
		Assert.Equal(Vector3.zero.ToString(), camera.transform.position.ToString());
		GameObject old = Make("Old"), bullet = Make("Bullet");
		old.tag = bullet.tag = "Bullet";
		old.transform.position = new Vector3(-50, 0, 0);
		bullet.transform.position = new Vector3(0, 0, 50);
		// It settles 1.5 above and 6 behind the second-made Bullet, at z = 50, facing +z and
		// pitched down more than 10 degrees. The one at x = -50 is ignored.
		Host.Run(5);
		Assert.Equal(new Vector3(0, 1.5f, 44).ToString(), camera.transform.position.ToString());
		Assert.Equal(0, camera.transform.eulerAngles.y, 1);
		Assert.True(camera.transform.eulerAngles.x > 10);
	}

	[Fact]
	public void ADoorOpensAsThePlayerComesNearAndShutsAfterTheIntro()
	{
		GameObject door = Make("Door");
		OpenDoor script = door.AddComponent<OpenDoor>();
		script.position = Make("ClosedRotation");
		GameObject player = Make("Player");
		player.transform.position = new Vector3(0, 0, 10);
		// The door opens to 120 degrees on z within a second once the player is 3 units away. It
		// stays open when he steps back and shuts at once when Constants.anim is set.
		Host.Run(1);
		Assert.Equal(0, door.transform.eulerAngles.z, 1);
		player.transform.position = new Vector3(0, 0, 3);
		Host.Run(1);
		Assert.Equal(120, door.transform.eulerAngles.z, 1);
		player.transform.position = new Vector3(0, 0, 10);
		Host.Frame(Step);
		Assert.Equal(120, door.transform.eulerAngles.z, 1);
		Constants.anim = true;
		Host.Frame(Step);
		Assert.Equal(0, door.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void GlassBreaksIntoShardsInSlowMotionAndTimeComesBack()
	{
		GameObject pane = Make("Glass");
		Mesh mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) } };
		mesh.normals = new Vector3[4];
		mesh.uv = new Vector2[4];
		mesh.triangles = new[] { 0, 1, 2, 2, 1, 3 };
		pane.AddComponent<MeshFilter>().mesh = mesh;
		MeshRenderer renderer = pane.AddComponent<MeshRenderer>();
		renderer.materials = new[] { new Material() };
		SplitMeshIntoTriangles glass = pane.AddComponent<SplitMeshIntoTriangles>();
		Host.Frame(Step);
		// On the two-triangle quad, breaking hides the renderer and spawns Triangle 0 and Triangle
		// 1, each with three vertices, a box collider and a rigidbody. It also sets time scale
		// 0.2.
		glass.BulletHitToGlass();
		GameObject shard = Find("Triangle 1");
		Assert.NotNull(shard.GetComponent<BoxCollider>());
		Assert.NotNull(shard.GetComponent<Rigidbody>());
		Assert.Equal(3, shard.GetComponent<MeshFilter>().mesh.vertices.Length);
		Assert.False(renderer.enabled);
		Assert.Equal(0.2f, Time.timeScale);
		// Time returns to 1 and the pane is destroyed between 3.9 and 4.1 s. The shards last past
		// 8.1 s and are gone by 14.1 s.
		Host.Run(3.9f);
		Assert.Equal(0.2f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Glass"));
		Host.Run(4);
		Assert.NotNull(Find("Triangle 0"));
		Host.Run(6);
		Assert.Null(Find("Triangle 0"));
	}

	[Fact]
	public void TheMachineGunFiresBulletsThatRemoveThemselves()
	{
		GameObject gun = Make("MachineGun");
		gun.AddComponent<MachineGun>().muzzleTransform = Make("Muzzle", gun).transform;
		// With Fire1 held, the first bullet appears between 0.18 and 0.24 s and is already 100
		// units ahead on z. It is removed within 1.6 s more.
		Host.Button("Fire1", true);
		Host.Run(0.18f);
		Assert.Null(Find("Bullet(Clone)"));
		Host.Run(0.06f);
		Host.Button("Fire1", false);
		GameObject bullet = Find("Bullet(Clone)");
		Assert.Equal(100, bullet.transform.position.z, 1);
		Host.Run(1.6f);
		Assert.Null(Find("Bullet(Clone)"));
	}

	[Fact]
	public void TheTestGunPlaysItsEffectsAtTheGunsFireRateWhileFiring()
	{
		// AK47 is stored as the chosen gun.
		PlayerPrefs.SetString("gun", "AK47");
		GameObject gun = Make("TestGun");
		gun.tag = "gun";
		gun.AddComponent<AudioSource>();
		gun.AddComponent<Animation>();
		GunTestScript test = gun.AddComponent<GunTestScript>();
		test.anim = new AnimationClip { name = "Fire" };
		test.showAnimation = new AnimationClip { name = "Show" };
		test.FxShells = Make("Shells", gun).AddComponent<ParticleSystem>();
		test.FxMuzzle = Make("Flash", gun).AddComponent<ParticleSystem>();
		Host.Frame(Step);
		int shots = Host.OneShots;
		// Holding fire for one second plays four shot sounds, both particle systems and the Fire
		// clip. Releasing stops both effects.
		test.TestFiringPressed(true);
		Host.Run(1);
		Assert.Equal(shots + 4, Host.OneShots);
		Assert.True(test.FxShells.isPlaying && test.FxMuzzle.isPlaying);
		Assert.True(gun.GetComponent<Animation>().IsPlaying("Fire"));
		test.TestFiringUp(false);
		Host.Frame(Step);
		Assert.False(test.FxShells.isPlaying || test.FxMuzzle.isPlaying);
	}
}
