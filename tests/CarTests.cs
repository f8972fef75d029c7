/*
 * Tests drive the car game through named scene objects. Each test either loads a level with Level
 * or wires ten car zones by hand in CarZones. It then calls controller methods, moves objects and
 * runs frames, and asserts on input values, camera targets, active flags, tags and timed screens.
 * Objects are reached by name or tag through Find and Get, so the names here must match those the
 * scene builders give. CarInTrigger.CarNumber, CarInOutControl.buttonPressed and the Constants
 * fields are static, so the tests read them across frames.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class CarTests : Play
{
	static GameController Game { get { return Get<GameController>("GameController"); } }
	static SmoothFollow Follow { get { return Get<SmoothFollow>("MainCamera"); } }
	/// <summary>
	/// Child 0 of "campos" is the point whose local yaw the tests expect at 0, 180 or spinning;
	/// child 1 is the follow target in the first view and again after reversing.
	/// </summary>
	static Transform Cam(string vehicle, int index) { return Find(vehicle).transform.FindChild("campos").GetChild(index); }

	[Fact]
	public void DrivingButtonsSetTheCarsInput()
	{
		Level(1);
		VehicleStandardInput input = Get<VehicleStandardInput>("Vehicle0");
		Game.AccelerationStart();
		Assert.Equal(1f, input.forwardInput);
		// Braking must also clear forward input, so after this call forward reads 0 while
		// handbrake reads 1.
		Game.ApplyBreak();
		Assert.Equal(0f, input.forwardInput);
		Assert.Equal(1f, input.handbrakeInput);
		Assert.True(Find("BrakeLights").activeSelf);
		Game.RemoveBreak();
		Assert.Equal(0f, input.handbrakeInput);
		Assert.False(Find("BrakeLights").activeSelf);
		Game.AccelerationStart();
		Game.AccelerationStop();
		Assert.Equal(0f, input.forwardInput);
		Game.leftSteer();
		Assert.Equal(-1f, input.steerval);
		Game.rightSteer();
		Assert.Equal(1f, input.steerval);
		Game.Steerup();
		Assert.Equal(0f, input.steerval);
		Game.hornclicked();
		Assert.Equal("horn", Get<AudioSource>("SoundManager").lastOneShot.name);
		Game.GearForward();
		Assert.Equal("buttonClip", Get<AudioSource>("SoundManager").lastOneShot.name);
	}

	[Fact]
	public void ReverseTurnsToTheRearCameraAndBack()
	{
		Level(1);
		VehicleStandardInput input = Get<VehicleStandardInput>("Vehicle0");
		// One ChangeCam moves to view 1 (target child 1, distance 1.9), so the test can check that
		// ReverseStop returns to that view and not to the default.
		Game.vehiclecams.ChangeCam();
		Game.AccelerationStart();
		Game.ReverseStart();
		Assert.Equal(0f, input.forwardInput);
		Assert.Equal(1f, input.reverseInput);
		Assert.Same(Cam("Vehicle0", 0), Follow.target);
		Assert.Equal(180f, Cam("Vehicle0", 0).localRotation.eulerAngles.y, 3);
		Game.ReverseStop();
		Assert.Equal(0f, input.reverseInput);
		Assert.Same(Cam("Vehicle0", 1), Follow.target);
		Assert.Equal(1.9f, Follow.distance);
		Assert.Equal(0f, Cam("Vehicle0", 0).localRotation.eulerAngles.y, 3);
	}

	[Fact]
	public void CameraViewsCycleAndTheFreeCameraSpins()
	{
		Level(1);
		CameraController cams = Game.vehiclecams;
		// Each row is the expected campos child index, follow distance and height after the next
		// ChangeCam. The fourth and fifth rows are equal: two views share child 0 at distance 6,
		// height 3.
		float[,] views = { { 1, 1.9f, 0.5f }, { 2, 5, 2 }, { 3, 5, 2 }, { 0, 6, 3 }, { 0, 6, 3 } };
		for (int v = 0; v < 5; v++)
		{
			cams.ChangeCam();
			Assert.Same(Cam("Vehicle0", (int)views[v, 0]), Follow.target);
			Assert.Equal(views[v, 1], Follow.distance);
			Assert.Equal(views[v, 2], Follow.height);
		}
		// After five changes child 0 still faces forward. Four more (nine in all) must turn it to
		// 180 degrees, and the tenth, with RotateFreely, starts the spin.
		Assert.Equal(0f, Cam("Vehicle0", 0).localRotation.eulerAngles.y, 3);
		cams.ChangeCam();
		cams.ChangeCam();
		cams.ChangeCam();
		cams.ChangeCam();
		Assert.Equal(180f, Cam("Vehicle0", 0).localRotation.eulerAngles.y, 3);
		cams.ChangeCam();
		cams.RotateFreely();
		// Run(1f) steps frames of 0.02 s while t is below 0.9999, which is about 50 frames. The
		// test expects the spin to have reached 60 degrees of yaw, checked to one decimal place.
		EngineHost.Run(1f);
		Assert.Equal(60f, Cam("Vehicle0", 0).localRotation.eulerAngles.y, 1);
	}

	[Fact]
	public void OpenDoorPutsThePlayerInTheCar()
	{
		Level(1);
		Game.OpenDoor();
		Assert.True(Get<Animation>("Vehicle0").isPlaying);
		Assert.False(Find("Player").activeSelf);
		// Vector3 == compares with a small tolerance, so the player only needs to land on
		// PlayerPos up to float error.
		Assert.True(Find("Player").transform.position == Find("Vehicle0").transform.FindChild("PlayerPos").position);
		Assert.False(Find("CharacterControls").activeSelf);
		Assert.True(Find("CarControls").activeSelf);
	}

	// Ten car zones and their controls, cameras, markers and exit spots, wired as a scene would.
	static CarInOutControl CarZones()
	{
		CarInOutControl inout = Scenes.Make("CarInOut").AddComponent<CarInOutControl>();
		inout.GreenCircle = new Sprite();
		inout.Character = Scenes.Make("Character", null, true, 0, 0, 1, false, "Player");
		inout.CarInBtn = Scenes.Make("CarInBtn", null, false, 0, 0, 0, false, "CarIn");
		inout.CarOutBtn = Scenes.Make("CarOutBtn", null, false, 0, 0, 0, false, "CarOut");
		inout.CarInBtn.AddComponent<Button>();
		inout.CarOutBtn.AddComponent<Button>();
		inout.CharacterControls = Scenes.Make("CharacterControls");
		for (int n = 1; n <= 10; n++)
		{
			CarInTrigger zone = Scenes.Make("Zone" + n, null, true, 50 * n, 100, 4, true, "Car" + n).AddComponent<CarInTrigger>();
			zone.CarInButon = inout.CarInBtn;
			zone.GreenArrow = new Sprite();
			GameObject marker = Scenes.Make("Green" + n);
			marker.AddComponent<SpriteRenderer>();
			Set(inout, "GreenA" + n, marker);
			Set(inout, "cube" + n, Scenes.Make("cube" + n, null, true, 50 * n, 110));
			Set(inout, "CarControls" + n, Scenes.Make("CarControls" + n, null, false));
			Set(inout, "MainCameraCar" + n, Scenes.Make("MainCameraCar" + n, null, false));
		}
		// Every zone gets references to all ten markers, control sets and car cameras. The field
		// names are built from a prefix and a number, for example GreenC3, CarControls3 and
		// MainCameraCar3.
		for (int zone = 1; zone <= 10; zone++)
			for (int n = 1; n <= 10; n++)
				foreach (string field in new string[] { "GreenC", "CarControls", "MainCameraCar" })
					Set(Get<CarInTrigger>("Zone" + zone), field + n, Find((field == "GreenC" ? "Green" : field) + n));
		return inout;
	}

	/// <summary>
	/// GetField(string) finds only public fields. A misspelt or non-public name gives null here,
	/// and the SetValue call then throws a NullReferenceException.
	/// </summary>
	static void Set(object target, string field, GameObject value) { target.GetType().GetField(field).SetValue(target, value); }

	[Fact]
	public void CarZonesSwitchCarsInAndOut()
	{
		CarInOutControl inout = CarZones();
		// One frame first, because Start is sent only inside EngineHost.Frame.
		Frames(1);
		// Cars are entered out of order, 8, 10 and then 3. Each round ends by leaving the car and
		// checking that buttonPressed is false again, so state from one car must not leak into the
		// next.
		foreach (int n in new int[] { 8, 10, 3 })
		{
			Move("Character", 50 * n + 1.5f, 100);
			Assert.True(Find("CarInBtn").activeSelf);
			inout.CarButtonController(Get<Button>("CarInBtn"));
			Assert.False(Find("Character").activeSelf);
			Assert.False(Find("CharacterControls").activeSelf);
			Assert.True(Find("CarOutBtn").activeSelf);
			// CarNumber is read only after a frame, so it may be set in an Update and not by the
			// button handler itself.
			Frames(1);
			Assert.Equal(n, CarInTrigger.CarNumber);
			for (int other = 1; other <= 10; other++)
			{
				// The message names the car entered and the car checked, so a failure shows which
				// pair was wrong.
				Assert.True((other == n) == Find("CarControls" + other).activeSelf, n + " " + other);
				Assert.Equal(other == n, Find("MainCameraCar" + other).activeSelf);
			}
			Assert.Same(Get<CarInTrigger>("Zone" + n).GreenArrow, Get<SpriteRenderer>("Green" + n).sprite);
			// While the player is in car n its marker shows GreenArrow at full alpha; after
			// leaving, it shows GreenCircle at alpha 0.
			Assert.Equal(1f, Get<SpriteRenderer>("Green" + n).color.a);
			inout.CarButtonController(Get<Button>("CarOutBtn"));
			Assert.True(Find("Character").activeSelf);
			Assert.True(Find("Character").transform.position == Find("cube" + n).transform.position);
			Assert.False(Find("CarControls" + n).activeSelf);
			Assert.False(Find("MainCameraCar" + n).activeSelf);
			Assert.Same(inout.GreenCircle, Get<SpriteRenderer>("Green" + n).sprite);
			Assert.Equal(0f, Get<SpriteRenderer>("Green" + n).color.a);
			Assert.False(CarInOutControl.buttonPressed);
		}
	}

	[Fact]
	public void LeavingAZoneHidesTheButtonAndDisarmsIt()
	{
		CarInOutControl inout = CarZones();
		Frames(1);
		// The character enters zone 3 (151.5) and then walks out. The button must hide, and zone 3
		// must stay disarmed, so that pressing in zone 2 (101.5) afterwards selects car 2 and not
		// car 3.
		Move("Character", 151.5f, 100);
		Move("Character", 0, 0);
		Assert.False(Find("CarInBtn").activeSelf);
		Move("Character", 101.5f, 100);
		inout.CarButtonController(Get<Button>("CarInBtn"));
		Frames(1);
		Assert.Equal(2, CarInTrigger.CarNumber);
		Assert.True(Find("CarControls2").activeSelf);
		Assert.False(Find("CarControls3").activeSelf);
	}

	[Fact]
	public void TrafficStopsForTheMaincarOnAnyOfItsRays()
	{
		Level(1);
		NavMeshAgent agent = Get<NavMeshAgent>("TrafficCar");
		// The corner rays are turned 90 degrees left and right, so positions beside the traffic
		// car can be hit as well as the one ahead.
		Find("LeftCorner").transform.localRotation = Quaternion.Euler(0, -90, 0);
		Find("RightCorner").transform.localRotation = Quaternion.Euler(0, 90, 0);
		// Stopping gives speed 0 and driving gives 8. Each position is set and checked with no
		// frame between, except the last one after the tag change.
		Move("Vehicle0", 0, -93);
		Assert.Equal(0f, agent.speed);
		Move("Vehicle0", 100, 0);
		Assert.Equal(8f, agent.speed);
		Move("Vehicle0", 6, -100);
		Assert.Equal(0f, agent.speed);
		Move("Vehicle0", -6, -100);
		Assert.Equal(0f, agent.speed);
		// With its tag changed the car in front no longer stops traffic after one frame, so
		// detection depends on the tag and not on the object.
		Find("Vehicle0").tag = "Untagged";
		Frames(1);
		Assert.Equal(8f, agent.speed);
	}

	[Fact]
	public void ParkingFillsSwitchesCarsAndMovesToTheNextPoint()
	{
		Level(1);
		Frames(1);
		Assert.True(Find("Level1Point1").activeSelf);
		Image bar = Get<Image>("ParkingBar");
		Move("Vehicle0", 20, 320);
		Frames(10);
		// Ten frames on the spot put the bar between 0.05 and 0.11. Moving two units off resets it
		// to 0, so the 103 frames that follow must fill it again from empty.
		Assert.InRange(bar.fillAmount, 0.05f, 0.11f);
		Move("Vehicle0", 18, 320);
		Assert.Equal(0f, bar.fillAmount);
		Move("Vehicle0", 20, 320);
		Frames(103);
		Assert.Equal(1, Constants.parkingpointnumber);
		Assert.False(Find("Vehicle0").activeSelf);
		Assert.Equal("Untagged", Find("Vehicle0").tag);
		Assert.Equal("Maincar", Find("Vehicle8").tag);
		Assert.Equal(8, Constants.Activevehcilenum);
		Assert.Same(Cam("Vehicle8", 0), Follow.target);
		// Find falls back to a tag search, so null means no object is left with that name or that
		// tag: the first point is gone.
		Assert.Null(Find("Level1Point1"));
		Frames(2);
		Assert.True(Find("Level1Point2").activeSelf);
		Vector3 toPoint = (Find("Level1Point2").transform.position - Find("Vehicle8").transform.FindChild("Arrow").position).normalized;
		// A dot product above 0.999 between the arrow's forward and the direction to the next
		// point allows about 2.6 degrees of error.
		Assert.True(Vector3.Dot(Find("Vehicle8").transform.FindChild("Arrow").forward, toPoint) > 0.999f);
	}

	[Fact]
	public void LastPointEndsTheLevelSixSecondsLater()
	{
		Level(2);
		Frames(1);
		Move("Vehicle0", 20, 340);
		// Level 2 ends at its first point. After 110 frames the next car must be Maincar, "Level
		// Over" must have been logged and the controls hidden.
		Frames(110);
		Assert.Equal("Maincar", Find("Vehicle1").tag);
		Assert.True(Logged("Level Over"));
		Assert.False(Find("Controls").activeSelf);
		Frames(10);
		Assert.True(Cam("Vehicle1", 0).localRotation.eulerAngles.y > 1f);
		// The delay is checked from both sides: the complete screen is still hidden after 5.5 more
		// seconds and shown half a second later.
		EngineHost.Run(5.5f);
		Assert.False(Find("LevelComplete").activeSelf);
		EngineHost.Run(0.5f);
		Assert.True(Find("LevelComplete").activeSelf);
	}

	[Fact]
	public void HittingTrafficFailsTheLevelSixSecondsLater()
	{
		Level(1);
		Frames(1);
		Move("Vehicle0", 20, 320);
		// Placing the traffic car two units from the player's car must at once play the collision
		// clip and hide the controls, with no frame run.
		Move("TrafficCar", 22, 320);
		AudioSource source = Get<AudioSource>("SoundManager");
		Assert.Equal("collision", source.clip.name);
		Assert.True(source.isPlaying);
		Assert.False(Find("Controls").activeSelf);
		// Rolling off the parking spot after the crash still ends in the fail screen.
		Move("Vehicle0", 60, 320);
		Frames(9);
		Assert.True(Cam("Vehicle0", 0).localRotation.eulerAngles.y > 1f);
		// As with the level end, the fail screen is checked just before and just after its delay:
		// hidden after 5.7 s, shown 0.3 s later.
		EngineHost.Run(5.7f);
		Assert.False(Find("LevelFail").activeSelf);
		EngineHost.Run(0.3f);
		Assert.True(Find("LevelFail").activeSelf);
	}
}
