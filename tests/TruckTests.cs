/*
 * Tests build a small truck scene in code, and then drive its scripts by setting fields, calling
 * handlers, injecting touches and stepping frames. BuildTruck wires a DriveScript to four wheel
 * colliders and their visible counterparts, and a HudCameraScript to three gear objects and three
 * clickable buttons. Each truck test calls BuildTruck first and relies on the shared fields it
 * fills. The traffic test builds its own car, waypoints and player, and shares nothing with the
 * truck tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class TruckTests : Scene
{
	/// <summary>
	/// Set by BuildTruck and read by every truck test.
	/// </summary>
	DriveScript drive;
	HudCameraScript hud;
	/// <summary>
	/// Index 0 is the left wheel of each pair; drive.wheels lists the front pair and then the back
	/// pair.
	/// </summary>
	WheelCollider[] front, back;

	// A truck with two steering and two driven wheels, and the HUD camera looking down +z at its
	// race, brake and gear buttons.
	void BuildTruck()
	{
		GameObject truck = Make("Truck");
		truck.tag = "Truck";
		truck.AddComponent<Rigidbody>().mass = 1500;
		front = new[] { "FrontLeft", "FrontRight" }.Select(n => Make(n, truck).AddComponent<WheelCollider>()).ToArray();
		back = new[] { "BackLeft", "BackRight" }.Select(n => Make(n, truck).AddComponent<WheelCollider>()).ToArray();
		drive = truck.AddComponent<DriveScript>();
		drive.frontWheels = front.Select(w => w.transform).ToArray();
		drive.powerWheels = back.Select(w => w.transform).ToArray();
		drive.wheels = front.Concat(back).Select(w => w.transform).ToArray();
		// Visible wheels follow the order of drive.wheels, so index 3 is paired with BackRight and
		// Take(2) gives the front pair.
		drive.visibleWheels = drive.wheels.Select(w => Make("Visible" + w.name, truck).transform).ToArray();
		drive.visibleFrontWheels = drive.visibleWheels.Take(2).ToArray();
		// The test asserts that braking swaps the rigidbody's centre of mass to centerOfMass_brake
		// and that releasing restores centerOfMass_.
		drive.centerOfMass_ = new Vector3(0, 0.5f, 0);
		drive.centerOfMass_brake = new Vector3(0, 0.2f, 1);

		GameObject camera = Make("Hud Camera");
		camera.AddComponent<AudioSource>();
		hud = camera.AddComponent<HudCameraScript>();
		hud.HudCamera = camera.AddComponent<Camera>();
		hud.raceAudioSource = Make("RaceSound", camera).AddComponent<AudioSource>();
		hud.gear1 = Make("Gear1", camera);
		hud.gear2 = Make("Gear2", camera);
		hud.gear3 = Make("Gear3", camera);
		hud.raceButton = Button("RaceButton", 2);
		hud.breakButton = Button("BreakButton", -2);
		hud.gearButton = Button("GearButton", 0);
		// Steps one frame before any test acts, so each test starts from a truck that has already
		// run once.
		Host.Frame(Step);
	}

	static GameObject Button(string name, float x)
	{
		GameObject b = Make(name);
		// Every button sits at z 10 in front of the camera, spread along x at -2, 0 and 2 so their
		// colliders don't overlap.
		b.transform.position = new Vector3(x, 0, 10);
		b.AddComponent<SpriteRenderer>();
		b.AddComponent<BoxCollider>();
		return b;
	}

	static Touch TouchOn(GameObject button, TouchPhase phase)
	{
		// The touch lands on the button's world position projected to screen space.
		return new Touch { position = ScreenPoint(button.transform.position), phase = phase };
	}

	[Fact]
	public void DriveScriptSteersDrivesBrakesAndTurnsTheWheels()
	{
		BuildTruck();
		drive.steer = 10;
		drive.accelerator = 1;
		drive.engineStart = 1;
		// Sets BackLeft and FrontRight to 50 rpm, which are wheels 2 and 1 in drive.wheels.
		back[0].rpm = front[1].rpm = 50;
		Host.Frame(Step);
		Assert.All(front, w => Assert.Equal(10, w.steerAngle));
		// With full accelerator and the engine started, power comes out as 30, and all of it goes
		// to each power wheel.
		Assert.Equal(30, drive.power);
		Assert.All(back, w => Assert.Equal(30, w.motorTorque));
		Assert.Equal(10, drive.visibleFrontWheels[0].localEulerAngles.y, 1);
		Assert.Equal(6, drive.visibleWheels[3].localEulerAngles.x, 1);

		drive.applyBreak();
		Host.Frame(Step);
		Host.Frame(Step);
		Assert.Equal(drive.centerOfMass_brake, drive.GetComponent<Rigidbody>().centerOfMass);
		drive.releaseBreak();
		Host.Frame(Step);
		Host.Frame(Step);
		// Two frames after release, every wheel's brake torque is back to 0.
		Assert.All(front.Concat(back), w => Assert.Equal(0, w.brakeTorque));
		Assert.Equal(drive.centerOfMass_, drive.GetComponent<Rigidbody>().centerOfMass);
	}

	[Fact]
	public void BrakingSplitsBetweenTheFrontAndThePowerWheels()
	{
		BuildTruck();
		drive.applyBreak();
		Host.Frame(Step);
		// A brake of 75 gives the power wheels the full 75 and the front wheels half of it, 37.5.
		Assert.Equal(75, drive.brake);
		Assert.All(front, w => Assert.Equal(37.5f, w.brakeTorque));
		Assert.All(back, w => Assert.Equal(75, w.brakeTorque));
	}

	[Fact]
	public void TruckButtonsCycleGearsAndDriveRaceAndBrake()
	{
		// The race sound is asserted to play, so sound is switched on before building.
		PlayerPrefs.SetInt("SoundToggle", 1);
		BuildTruck();
		Assert.True(hud.gear2.activeSelf);
		// Gear 2 is active at the start, and the presses cycle 2 → 1 → 3 → 2, where gear 1 drives
		// forward (+30) and gear 3 in reverse (-30).
		hud.GearButtonPressed();
		Assert.True(hud.gear1.activeSelf && !hud.gear2.activeSelf);
		hud.race();
		Host.Frame(Step);
		Assert.Equal(1, drive.engineStart);
		Assert.Equal(30, back[0].motorTorque);
		Assert.True(drive.raceOn);
		Assert.True(hud.raceAudioSource.isPlaying);
		hud.raceFinsih();
		Assert.Equal(0, drive.accelerator);
		Assert.False(hud.raceAudioSource.isPlaying);

		hud.GearButtonPressed();
		Assert.True(hud.gear3.activeSelf);
		hud.race();
		Host.Frame(Step);
		Assert.Equal(-30, back[0].motorTorque);
		hud.brake();
		Assert.False(drive.raceOn);
		Assert.Equal(75, drive.brake);
		hud.brakeFinsih();
		Assert.True(drive.raceOn);
		Assert.Equal(0, drive.brake);
		hud.GearButtonPressed();
		Assert.True(hud.gear2.activeSelf && !hud.gear3.activeSelf);
	}

	[Fact]
	public void NeutralGearGivesNoDrive()
	{
		BuildTruck();
		// In the starting gear 2 the engine starts, but power and torque stay 0.
		hud.race();
		Host.Frame(Step);
		Assert.Equal(1, drive.engineStart);
		Assert.Equal(0, drive.power);
		Assert.All(back, w => Assert.Equal(0, w.motorTorque));
	}

	[Fact]
	public void TouchesPressTheButtonsAndTheTouchsEndTurnsTheGear()
	{
		BuildTruck();
		Host.Touches(TouchOn(hud.raceButton, TouchPhase.Began));
		Host.Frame(Step);
		Assert.Equal("Race1", hud.raceButton.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, drive.engineStart);
		Assert.True(drive.raceOn);
		Host.Touches(TouchOn(hud.breakButton, TouchPhase.Began));
		Host.Frame(Step);
		Assert.Equal("Break1", hud.breakButton.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(75, drive.brake);

		// Ending a touch on the gear button sets direction 1, resets the race and break sprites,
		// and clears raceOn and brake.
		Host.Touches(TouchOn(hud.gearButton, TouchPhase.Ended));
		Host.Frame(Step);
		Assert.Equal(1, hud.direction);
		Assert.Equal("Gear1", hud.gearButton.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Race", hud.raceButton.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Break", hud.breakButton.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(drive.raceOn);
		Assert.Equal(0, drive.brake);
	}

	[Fact]
	public void TrafficDrivesBetweenWaypointsAndStopsNearThePlayer()
	{
		Transform[] waypoints = { Make("A").transform, Make("B").transform };
		waypoints[0].position = new Vector3(0, 0, 20);
		waypoints[1].position = new Vector3(20, 0, 0);
		GameObject car = Make("Car");
		car.AddComponent<NavMeshAgent>();
		car.AddComponent<CarMovementScript>().target = waypoints;
		float[] nearest = { 99, 99 };
		for (int i = 0; i < 3000; i++)
		{
			Host.Frame(Step);
			// Clamping to [0, nearest] keeps the smaller of the current distance and the best so
			// far, since distances are never negative.
			for (int w = 0; w < 2; w++) nearest[w] = Mathf.Clamp(Vector3.Distance(car.transform.position, waypoints[w].position), 0, nearest[w]);
		}
		Assert.All(nearest, d => Assert.True(d < 3));
		GameObject wheel = Make("Tyre", car);
		wheel.AddComponent<TyreRotation>();
		// 0.1 s of running turns the tyre 50 degrees about x.
		Host.Run(0.1f);
		Assert.Equal(50, wheel.transform.localEulerAngles.x, 1);

		GameObject player = Make("Player");
		// A player 5 units away must halt the car.
		player.transform.position = car.transform.position + new Vector3(5, 0, 0);
		Host.Frame(Step);
		Vector3 stopped = car.transform.position;
		Host.Run(2);
		// Comparing formatted strings ignores drift below the printed precision.
		Assert.Equal(stopped.ToString(), car.transform.position.ToString());
		player.transform.position = new Vector3(-100, 0, -100);
		Host.Run(1);
		Assert.NotEqual(stopped.ToString(), car.transform.position.ToString());
	}
}
