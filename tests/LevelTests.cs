/*
 * Drives the gameplay scene and single components through the Play base, then asserts on active
 * objects, stored preferences, UI text and shared static counters. Most tests call Level to load
 * scene 3 for a stored level number. They use Move to cause physics contacts, and EngineHost.Run
 * or Frames to let timed behaviour run. Several tests build a small object graph with Scenes.Make
 * instead of loading a level, so one component can be checked on its own: typing, fading, knife
 * hits or the Constants reset. Static values such as LevelManager.totaltargets and
 * Gangsterworking.targets are read only after a load, so the order of load, then act, then assert
 * matters.
 */
using System.Collections.Generic;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Counts how many of the six objects Path1 to Path6 are active. The level test compares this
	/// count with its expected civilian count for each level.
	/// </summary>
	static int ActivePaths()
	{
		int active = 0;
		for (int i = 1; i <= 6; i++)
			if (Find("Path" + i).activeSelf) active++;
		return active;
	}

	[Fact]
	public void EachLevelShowsItsObjectBankAndTargets()
	{
		// Expected active civilian paths for levels 1 to 10, indexed by level minus one. Level 3's
		// entry is 6, and its bank is hidden, so its expected totaltargets is also 6.
		int[] civilians = { 2, 0, 6, 2, 6, 4, 3, 6, 5, 3 };
		for (int level = 1; level <= 10; level++)
		{
			// Each iteration starts from a fresh engine, as the Play constructor does for the
			// first, so one level's objects do not carry into the next.
			EngineHost.Reset();
			Level(level);
			for (int other = 1; other <= 10; other++)
				Assert.Equal(other == level, Find("Level" + other).activeSelf);
			// The bank is shown on every level except 1 and 3.
			Assert.Equal(level != 1 && level != 3, Find("Bank").activeSelf);
			Assert.Equal(civilians[level - 1], ActivePaths());
			// The target total is the civilian count plus one when the bank is shown. Level 2
			// gives 0 + 1 = 1, and level 5 gives 6 + 1 = 7.
			Assert.Equal(civilians[level - 1] + (Find("Bank").activeSelf ? 1 : 0), LevelManager.totaltargets);
			Assert.True(Find("TargetDialoge").activeSelf);
			// The objective text is read only after three frames have run.
			Frames(3);
			Assert.Equal("F", Get<Text>("ObjectiveText").text);
		}
	}

	[Fact]
	public void CountdownStartsTheGameOneSecondLater()
	{
		Level(1);
		// SendMessage reaches StartCountMethod by name on any component of the LevelManager
		// object.
		Find("LevelManager").SendMessage("StartCountMethod");
		EngineHost.Run(0.9f);
		Assert.True(Find("GO").activeSelf);
		Assert.False(Constants.gameStart);
		// Time scale is halved partway through the countdown. The countdown must still finish, set
		// gameStart, hide GO and restore the scale to 1.
		Time.timeScale = 0.5f;
		EngineHost.Run(0.4f);
		Assert.False(Find("GO").activeSelf);
		Assert.True(Constants.gameStart);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PhoneAndWalletScoreAndTheLastShowsTheFinalDestination()
	{
		// The score starts at 1000, so each pickup below can be checked as an increase.
		PlayerPrefs.SetInt("score", 1000);
		Level(1);
		// Money2 is enabled by hand and the player is moved onto it. The phone pickup must add 0
		// to 300, update CashText, count one mobile and hide the pickup.
		Find("Money2").SetActive(true);
		Move("Player", -137, 0);
		int phone = PlayerPrefs.GetInt("score");
		Assert.InRange(phone, 1000, 1300);
		Assert.Equal(phone.ToString(), Get<Text>("CashText").text);
		Assert.Equal(1, PlayerPrefs.GetInt("totalmobile"));
		Assert.False(Find("Money2").activeSelf);
		// Level 1 has two targets, so after one pickup the final destination must still be hidden.
		Assert.False(Find("FinalDestination").activeSelf);
		Find("Money1").SetActive(true);
		// The Dollar animation is stopped first, so the isPlaying check below proves that the
		// wallet pickup started it again.
		Get<Animation>("Dollar").Stop();
		Move("Player", -117, 0);
		int score = PlayerPrefs.GetInt("score");
		// The wallet adds 100 to 400, and the new total must be a whole multiple of 100.
		Assert.InRange(score - phone, 100, 400);
		Assert.Equal(0, score % 100);
		Assert.Equal(score.ToString(), Get<Text>("CashText").text);
		Assert.False(Find("Money1").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("totalwallet"));
		Assert.True(Get<Animation>("Dollar").isPlaying);
		// With both pickups counted, targets reaches 2, matching level 1's total, and the final
		// destination appears.
		Assert.Equal(2, Gangsterworking.targets);
		Assert.True(Find("FinalDestination").activeSelf);
	}

	[Fact]
	public void CashShowsTheFinalDestinationOnlyAtTheLastPickup()
	{
		Level(1);
		// Two objects tagged dolar are made, and the player is moved onto each in turn. The first
		// counts one target and one cash, and only the second reveals the final destination.
		Scenes.Make("Cash", null, true, 0, 40, 1, true, "dolar");
		Scenes.Make("MoreCash", null, true, 0, 60, 1, true, "dolar");
		Move("Player", 0, 40);
		Assert.Equal(1, Gangsterworking.targets);
		Assert.Equal(1, PlayerPrefs.GetInt("totalCash"));
		Assert.False(Find("FinalDestination").activeSelf);
		Move("Player", 0, 60);
		Assert.True(Find("FinalDestination").activeSelf);
	}

	[Fact]
	public void BankCashRevealsATheftCarThatTakesThePlayerOutOfPlay()
	{
		Level(2);
		// The bank bag is enabled directly. Walking onto it must put the stored score between 1500
		// and 4900 without showing the final destination.
		Find("DolarBag").SetActive(true);
		Move("Player", 0, 205);
		Assert.InRange(PlayerPrefs.GetInt("score"), 1500, 4900);
		Assert.False(Find("FinalDestination").activeSelf);
		// One of Vehicle10 to Vehicle12 should be active. The loop keeps the last active one, so
		// null means none appeared.
		GameObject car = null;
		for (int i = 10; i <= 12; i++)
			if (Find("Vehicle" + i).activeSelf) car = Find("Vehicle" + i);
		Assert.NotNull(car);
		// Touching the car retags it Maincar. It also swaps character controls for car controls,
		// hides the player, the aim and the hand rifle, and shows the rifle on the back.
		Move("Player", car.transform.position.x, 2.2f);
		Assert.Equal("Maincar", car.tag);
		Assert.True(Find("FinalDestination").activeSelf);
		Assert.True(Find("CarControls").activeSelf);
		Assert.False(Find("CharacterControls").activeSelf);
		Assert.False(Find("Player").activeSelf);
		Assert.False(Find("Aim").activeSelf);
		Assert.False(Find("HandRifle").activeSelf);
		Assert.True(Find("BackRifle").activeSelf);
		// The follow camera must now target the first child of the car's campos object.
		Assert.Equal(car.transform.FindChild("campos").GetChild(0), Get<UnityStandardAssets.Utility.SmoothFollow>("MainCamera").target);
	}

	[Fact]
	public void BankDoorsOpenOnceAndTypeTheirObjectives()
	{
		Level(2);
		EngineHost.Run(4.5f);
		// Standing at x -10 in front of the bank starts the left door animation. 0.3 s later the
		// small objective panel is shown.
		Move("Player", -10, 199.2f);
		Assert.True(Get<Animation>("LeftDoor").isPlaying);
		EngineHost.Run(0.3f);
		Assert.True(Find("SmallPanel").activeSelf);
		Assert.Equal("K", Get<Text>("SmallObjectiveText").text);
		// The animation is stopped, then the player steps away and back. This checks that the left
		// door does not open a second time.
		Get<Animation>("LeftDoor").Stop();
		Move("Player", 0, 0);
		Move("Player", -10, 199.2f);
		Assert.False(Get<Animation>("LeftDoor").isPlaying);
		Move("Player", 10, 199.2f);
		Assert.True(Get<Animation>("RightDoor").isPlaying);
		// After the right door opens and 3 s pass, walking in to z 189.2 hides the doors and shows
		// the objective dialog again.
		EngineHost.Run(3f);
		Move("Player", 0, 189.2f);
		Assert.False(Find("BankDoors").activeSelf);
		Assert.True(Find("TargetDialoge").activeSelf);
		Frames(3);
		Assert.Equal("E", Get<Text>("ObjectiveText").text);
	}

	[Fact]
	public void TouchingTheCarShowsTheDoorButtonUntilTwoSecondsAfterLeaving()
	{
		Level(1);
		// At x 98.2 on level 1 the player touches the car, and the door button appears with its
		// animation running.
		Move("Player", 98.2f, 0);
		Assert.True(Find("OpenDoorBtn").activeSelf);
		Assert.True(Get<Animation>("OpenDoorBtn").isPlaying);
		// After the player leaves, the button stays through 1.9 s and is gone by 2.1 s.
		Move("Player", 0, 0);
		EngineHost.Run(1.9f);
		Assert.True(Find("OpenDoorBtn").activeSelf);
		EngineHost.Run(0.2f);
		Assert.False(Find("OpenDoorBtn").activeSelf);
	}

	[Fact]
	public void MeetingACivilianStopsItAndAShotStillDropsItsMoney()
	{
		Level(1);
		EngineHost.Run(4.5f);
		// At x -121.2 the player meets Civilian1. The walking body is swapped for Standing1, and
		// Path1 is stopped with speed 0 and paused.
		Move("Player", -121.2f, 0);
		Assert.False(Find("Civilian1").activeSelf);
		Assert.Equal(0f, Get<splineMove>("Path1").speed);
		Assert.True(Get<splineMove>("Path1").paused);
		Assert.True(Find("Standing1").activeSelf);
		// Standing1 must face almost exactly along negative x.
		Assert.True(Find("Standing1").transform.forward.x < -0.99f);
		Frames(3);
		Assert.Equal("K", Get<Text>("ObjectiveText").text);
		// Hitting the standing body ragdolls its bones and drops Money1. After 1.1 s the path is
		// hidden but the money stays active.
		Find("Standing1").SendMessage("checktarget", Find("Standing1"));
		Assert.False(Get<Rigidbody>("StandingBones1").isKinematic);
		Assert.True(Find("Money1").activeSelf);
		EngineHost.Run(1.1f);
		Assert.False(Find("Path1").activeSelf);
		Assert.True(Find("Money1").activeSelf);
	}

	[Fact]
	public void KilledCivilianDropsMoneyAndVanishesOnce()
	{
		Level(1);
		EngineHost.Run(4.5f);
		// checktarget is called directly with the civilian's own object, as a hit would pass it.
		CivilianDeathScript civilian = Get<CivilianDeathScript>("Civilian1");
		civilian.checktarget(civilian.gameObject);
		// The first kill plays the death clip, ragdolls the bones, disables the spline mover and
		// animator, and leaves Money1 active with no parent.
		Assert.Equal("civildeath", Get<AudioSource>("SoundManager").lastOneShot.name);
		Assert.False(Get<Rigidbody>("Bones1").isKinematic);
		Assert.False(Get<splineMove>("Path1").enabled);
		Assert.True(Get<splineMove>("Path1").paused);
		Assert.False(Get<MoveAnimator>("Path1").enabled);
		Assert.True(Find("Money1").activeSelf);
		Assert.Null(Find("Money1").transform.parent);
		EngineHost.Run(1.1f);
		Assert.False(Find("Path1").activeSelf);
		Assert.True(Find("Money1").activeSelf);
		Assert.Equal("C", Get<Text>("ObjectiveText").text);
		// lastOneShot is cleared and checktarget is called again. The clip staying null proves
		// that a second hit plays no sound.
		Get<AudioSource>("SoundManager").lastOneShot = null;
		civilian.checktarget(civilian.gameObject);
		Assert.Null(Get<AudioSource>("SoundManager").lastOneShot);
	}

	[Fact]
	public void BankEmployeeDropsTheBagAndLateHitsOnlyCount()
	{
		Level(2);
		// Hitting the bank employee shows the bag and ragdolls the Employee body. After 1.1 s
		// Employee is hidden while EmployeePath stays active.
		CivilianDeathScript banker = Get<CivilianDeathScript>("Employee");
		banker.checktarget(banker.gameObject);
		Assert.True(Find("DolarBag").activeSelf);
		Assert.False(Get<Rigidbody>("Employee").isKinematic);
		EngineHost.Run(1.1f);
		Assert.False(Find("Employee").activeSelf);
		Assert.True(Find("EmployeePath").activeSelf);
		CivilianDeathScript counted = Get<CivilianDeathScript>("Civilian2");
		// deathcounter is preset to 5. The hit only raises it to 6, without dropping Money2 or
		// ragdolling Bones2.
		counted.deathcounter = 5;
		Find("Path2").SetActive(true);
		counted.checktarget(counted.gameObject);
		Assert.Equal(6, counted.deathcounter);
		Assert.False(Find("Money2").activeSelf);
		Assert.True(Get<Rigidbody>("Bones2").isKinematic);
	}

	[Fact]
	public void CivilianWaitsWhileSomeoneStandsAhead()
	{
		Level(1);
		// A player standing just ahead of Civilian1 pauses its path and plays the idle clip.
		// Moving away resumes the path with a different clip.
		Move("Player", -120, 3);
		Assert.True(Get<splineMove>("Path1").paused);
		Assert.True(Get<Animation>("Civilian1").IsPlaying("Idle_Combat_Base"));
		Move("Player", 0, 0);
		Assert.False(Get<splineMove>("Path1").paused);
		Assert.True(Get<Animation>("Civilian1").isPlaying);
		Assert.False(Get<Animation>("Civilian1").IsPlaying("Idle_Combat_Base"));
	}

	[Fact]
	public void KnifeHitRagdollsTheCivilian()
	{
		// Builds a path with a spline mover at speed 3, a body child carrying Knifescript and one
		// kinematic bone, and a knife object tagged knife.
		GameObject path = Scenes.Make("Path");
		splineMove move = path.AddComponent<splineMove>();
		move.speed = 3;
		MoveAnimator animator = path.AddComponent<MoveAnimator>();
		GameObject body = Scenes.Make("Body", path, true, 0, 0, 1);
		body.AddComponent<Knifescript>();
		Rigidbody bone = Scenes.Make("Bone", body).AddComponent<Rigidbody>();
		bone.isKinematic = true;
		Scenes.Make("Knife", null, true, 5, 0, 1, false, "knife");
		Frames(1);
		// A contact while the tag is knife leaves the bone kinematic. After retagging to civil,
		// moving the knife away and back gives a new contact, which ragdolls the body and stops
		// the mover and animator.
		Move("Knife", 0.5f, 0);
		Assert.True(bone.isKinematic);
		Find("Knife").tag = "civil";
		Move("Knife", 5, 0);
		Move("Knife", 0.5f, 0);
		Assert.False(bone.isKinematic);
		Assert.Equal(0f, move.speed);
		Assert.False(move.enabled);
		Assert.False(animator.enabled);
	}

	[Fact]
	public void TypingShowsOneCharacterAtATimeThenClears()
	{
		// With 0.05 s frames, one character appears per frame. The full text then stays for six
		// more frames and clears on the next.
		EngineHost.frameTime = 0.05f;
		TextTypingscript typing = Scenes.Make("Typing").AddComponent<TextTypingscript>();
		GameObject sound = Scenes.Make("Sound");
		typing.sound = sound.AddComponent<SoundManager>();
		typing.sound.source = sound.AddComponent<AudioSource>();
		// texttype is the clip expected as the last one-shot after the first character.
		typing.sound.texttype = new AudioClip();
		GameObject dialog = Scenes.Make("Dialog", null, false);
		Text text = Scenes.Make("Text", Scenes.Make("Panel", dialog)).AddComponent<Text>();
		Text small = Scenes.Make("Small", Scenes.Make("SmallPanel", null, false)).AddComponent<Text>();
		// The small panel's Image starts disabled, to check that GetSmallString enables it.
		Image smallImage = small.transform.parent.gameObject.AddComponent<Image>();
		smallImage.enabled = false;
		// Both strings begin at once. GetString shows the inactive dialog immediately.
		typing.GetString("abc", text);
		typing.GetSmallString("xyz", small);
		Assert.True(dialog.activeSelf);
		Frames(1);
		Assert.Equal("a", text.text);
		Assert.Same(typing.sound.texttype, typing.sound.source.lastOneShot);
		Frames(2);
		Assert.Equal("abc", text.text);
		Frames(6);
		Assert.Equal("abc", text.text);
		Frames(1);
		Assert.Equal("", text.text);
		Assert.False(dialog.activeSelf);
		Assert.False(small.transform.parent.gameObject.activeSelf);
		// For a second small string, two frames type "xy". The next frame hides the panel and
		// disables its image, but the text itself clears only six frames later.
		typing.GetSmallString("xy", small);
		Assert.True(small.transform.parent.gameObject.activeSelf);
		Assert.True(smallImage.enabled);
		Frames(2);
		Assert.Equal("xy", small.text);
		Frames(1);
		Assert.False(small.transform.parent.gameObject.activeSelf);
		Assert.False(smallImage.enabled);
		Frames(6);
		Assert.Equal("", small.text);
	}

	[Fact]
	public void SmallPartsDoTheirOneThing()
	{
		// SmallDialogeactive keeps the panel active while its Image is enabled and hides it one
		// frame after the image is disabled.
		GameObject panel = Scenes.Make("Panel");
		Image image = panel.AddComponent<Image>();
		panel.AddComponent<SmallDialogeactive>();
		Frames(2);
		Assert.True(panel.activeSelf);
		image.enabled = false;
		Frames(1);
		Assert.False(panel.activeSelf);

		// CompleteAnimation switches the inactive controls object on.
		DialogeCompletionScript completion = Scenes.Make("Dialoge").AddComponent<DialogeCompletionScript>();
		completion.controls = Scenes.Make("Controls", null, false);
		completion.CompleteAnimation();
		Assert.True(completion.controls.activeSelf);

		// After one frame, RandomPoint has moved Source onto one of its two targets, and either
		// position is accepted.
		RandomPoint random = Scenes.Make("Spawner").AddComponent<RandomPoint>();
		random.Source = Scenes.Make("Source");
		random.target = new Transform[] { Scenes.Make("A", null, true, 7, 0).transform, Scenes.Make("B", null, true, 0, 9).transform };
		Frames(1);
		Vector3 at = random.Source.transform.position;
		Assert.True(at == new Vector3(7, 0, 0) || at == new Vector3(0, 0, 9));
	}

	[Fact]
	public void TapHereImageFadesInAndOutInTenths()
	{
		// With 0.2 s frames, alpha rises by 0.1 per frame to 1, holds for three samples, falls
		// back to 0 and holds. Each of the 24 samples is rounded to two places.
		EngineHost.frameTime = 0.2f;
		ImageFadeInOut fade = Scenes.Make("Fade").AddComponent<ImageFadeInOut>();
		fade.taphere = Scenes.Make("TapHere").AddComponent<Image>();
		List<float> alphas = new List<float>();
		for (int i = 0; i < 24; i++)
		{
			Frames(1);
			alphas.Add((float)System.Math.Round(fade.taphere.color.a, 2));
		}
		Assert.Equal(new float[] { 0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f, 1f, 1f, 0.9f, 0.8f, 0.7f, 0.6f, 0.5f, 0.4f, 0.3f, 0.2f, 0.1f, 0f, 0f }, alphas.ToArray());
	}

	[Fact]
	public void ConstantsStartResetsTheSharedState()
	{
		// Every shared Constants value is set away from its default, so the frame with a new
		// Constants component shows the reset: flags go to false, Activevehcilenum to -1 and the
		// counters to 0.
		Constants.gamePause = Constants.gameplaynow = Constants.gameStart = true;
		Constants.rateuscounter = 2;
		Constants.Activevehcilenum = 4;
		Constants.parkingpointnumber = 3;
		Scenes.Make("Constants").AddComponent<Constants>();
		Frames(1);
		Assert.False(Constants.gamePause || Constants.gameplaynow || Constants.gameStart);
		Assert.Equal(0, Constants.rateuscounter);
		Assert.Equal(-1, Constants.Activevehcilenum);
		Assert.Equal(0, Constants.parkingpointnumber);
	}
}
