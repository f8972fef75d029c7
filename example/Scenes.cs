/*
 * Builds each scene's objects and wiring in code, one builder per build index, handed to
 * EngineHost by Register. Every builder goes through Make, which names, tags, parents and places
 * an object, can give it a box collider, and only then sets it active or inactive, so dialogs and
 * screens can start hidden. Scripts are added with AddComponent and their public fields filled
 * straight after, cross-linking objects built earlier in the same builder. Gameplay leans on this
 * most, sharing one SoundManager, objective Text and typing script among many scripts. Names and
 * tags matter: Program's commands find objects by name, and SelectVehicle finds the driven car by
 * the "Maincar" tag.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;
using EVP;
using UnityStandardAssets.Utility;

/// <summary>
/// What Unity's scene files would hold: one builder per build index (0 main menu, 1 vehicle and
/// mission selection, 2 level selection, 3 gameplay), registered with the engine stand-in.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(0, MainMenu);
		EngineHost.RegisterScene(1, VehicleSelection);
		EngineHost.RegisterScene(2, LevelSelectionScene);
		EngineHost.RegisterScene(3, Gameplay);
	}

	// Makes an object under parent (null: the scene root) at a local position; box > 0 gives it a box collider of that size.
	public static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0, float box = 0, bool trigger = false, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		// Parenting comes before the position, so x and z are local to the parent and y is always
		// 0; Make("PlayerPos", car, true, -1.5f) lands 1.5 units along the car's negative local x.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, 0, z);
		// A box of 0 or less adds no collider, as with Bank and Employee below.
		if (box > 0)
		{
			Collider c = go.AddComponent<Collider>();
			c.size = new Vector3(box, box, box);
			c.isTrigger = trigger;
		}
		// Active state is set last, after any collider; a new GameObject starts active, so passing
		// true changes nothing.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Builds a SoundManager with two AudioSources, the second already playing, and puts a clip
	/// named after each listed field into that field. The field is found by name through
	/// reflection, so each name must match a public field of SoundManager exactly, or GetField
	/// gives null and SetValue throws.
	/// </summary>
	static SoundManager Sound(string name)
	{
		GameObject go = Make(name);
		SoundManager s = go.AddComponent<SoundManager>();
		s.source = go.AddComponent<AudioSource>();
		s.source1 = go.AddComponent<AudioSource>();
		s.source1.Play();
		foreach (string clip in new string[] { "buttonClip", "horn", "gameoverclip", "gamecompleteclip", "collision", "carbreak", "BlastSound", "drillSound", "cuttersound", "firesound", "metalfiresound", "texttype", "civildeath" })
		{
			AudioClip c = new AudioClip();
			c.name = clip;
			typeof(SoundManager).GetField(clip).SetValue(s, c);
		}
		return s;
	}

	// What a shot needs on a civilian: its death script, typing its objective with the sound.
	static CivilianDeathScript Death(GameObject civilian, Text objective, TextTypingscript typing, SoundManager sound)
	{
		CivilianDeathScript death = civilian.AddComponent<CivilianDeathScript>();
		death.objectivetext = objective;
		death.typetext = typing;
		death.sound = sound;
		// Returned so a caller can fill further fields, as the bank employee's dolarbag below.
		return death;
	}

	static void MainMenu()
	{
		GoogleAnalytics analytics = Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		// GAv4 is built inactive and handed over as GAv3_Prefab rather than used in the scene
		// directly.
		GameObject prefab = Make("GAv4", null, false);
		prefab.AddComponent<GoogleAnalyticsV4>();
		analytics.GAv3_Prefab = prefab;
		// The four views follow the build-index order of Register, from 0 MainMenu to 3 GamePlay.
		analytics.Scene_Views = new GameAnalytics_Views[] { GameAnalytics_Views.MainMenu, GameAnalytics_Views.CarSelection, GameAnalytics_Views.LevelSelectionScene, GameAnalytics_Views.GamePlay };
		SoundManager sound = Sound("Game play Sound");
		Make("MainMenu").AddComponent<MainMenuScript>().sound1 = sound;
		Make("GameManager").AddComponent<GameManager>();
	}

	static void VehicleSelection()
	{
		LevelSelection s = Make("LevelSelection").AddComponent<LevelSelection>();
		s.sound = Sound("Sound");
		s.vehicles = Make("Vehicles");
		s.vehiclesLock = Make("VehicleLock");
		s.Missions = Make("Missions");
		s.defaultmissions = new string[5];
		// Five vehicles, each with its own group of five missions; vehicle v's group is Missions
		// followed by v, and its first mission, such as Mission2_0 for v = 2, is its default.
		for (int v = 0; v < 5; v++)
		{
			// Vehicles and mission groups start hidden; each mission has an Animation and a hidden
			// lock child named with the same v and i.
			Make("Vehicle" + v, s.vehicles, false);
			GameObject missions = Make("Missions" + v, s.Missions, false);
			for (int i = 0; i < 5; i++)
			{
				GameObject mission = Make("Mission" + v + "_" + i, missions);
				mission.AddComponent<Animation>();
				Make("Lock" + v + "_" + i, mission, false);
			}
			s.defaultmissions[v] = "Mission" + v + "_0";
		}
		s.loading = Make("Loading", null, false);
		s.scoretext = Make("ScoreText").AddComponent<Text>();
		s.MissionText = Make("MissionText").AddComponent<Text>();
	}

	static void LevelSelectionScene()
	{
		LevelSelectionScriptNew s = Make("LevelSelection").AddComponent<LevelSelectionScriptNew>();
		s.sound = Sound("Sound");
		s.levelObjectives = new GameObject[10];
		s.levelsLock = new GameObject[10];
		// Arrays are 0-based but names 1-based: index 0 holds Objective1 and LevelLock1, index 9
		// Objective10 and LevelLock10, all hidden.
		for (int i = 0; i < 10; i++)
		{
			s.levelObjectives[i] = Make("Objective" + (i + 1), null, false);
			s.levelsLock[i] = Make("LevelLock" + (i + 1), null, false);
		}
		s.loading = Make("Loading", null, false);
	}

	// The parking points each level needs: one for each vehicle switch ArrowTarget lists for it, the last point's included.
	static readonly int[] ParkingPoints = { 2, 1, 2, 1, 2, 2, 2, 2, 2, 9 };

	static void Gameplay()
	{
		// This one SoundManager goes to the typing script, GameCompleteScript, every
		// PerfectParking and every death script.
		SoundManager sound = Sound("SoundManager");
		Make("Constants").AddComponent<Constants>();
		TextTypingscript typing = Make("TextTyping").AddComponent<TextTypingscript>();
		typing.sound = sound;
		// Inner calls run first: TargetDialoge is built hidden, TargetPanel under it and
		// ObjectiveText under that, so this Text sits in an inactive hierarchy until TargetDialoge
		// is shown.
		Text objective = Make("ObjectiveText", Make("TargetPanel", Make("TargetDialoge", null, false))).AddComponent<Text>();
		GameObject smallDialoge = Make("SmallObjectiveDialoge");
		smallDialoge.AddComponent<Animation>();
		// The small panel starts hidden with its Image disabled, while its dialog object stays
		// active.
		GameObject smallPanel = Make("SmallPanel", smallDialoge, false);
		smallPanel.AddComponent<Image>().enabled = false;
		Text smallText = Make("SmallObjectiveText", smallPanel).AddComponent<Text>();

		GameObject controls = Make("Controls");
		// Car controls start hidden and character controls shown; checkparking.OpenDoor swaps them
		// when the player gets in.
		GameObject carControls = Make("CarControls", controls, false);
		GameObject characterControls = Make("CharacterControls", controls);
		GameObject mainCam = Make("MainCamera");
		mainCam.AddComponent<Camera>();
		SmoothFollow follow = mainCam.AddComponent<SmoothFollow>();
		CameraController cams = Make("CameraController").AddComponent<CameraController>();
		cams.MainCam = mainCam;

		GameObject timerText = Make("TimerText");
		timerText.AddComponent<Text>();
		GameCompleteScript complete = Make("GameCompleteScript").AddComponent<GameCompleteScript>();
		// Timer and GameCompleteScript point at each other, and the Timer sits on TimerText beside
		// its Text.
		Timer timer = timerText.AddComponent<Timer>();
		timer.text = timerText;
		timer.gamecompscript = complete;
		complete.time = timer;
		complete.timer = timerText;
		complete.levelcomp = Make("LevelComplete", null, false);
		// NextBtn lives under the hidden LevelComplete, so Find reaches it only once that screen
		// is shown; its Button lets a typed tap pass it as a Button argument.
		complete.NextBtn = Make("NextBtn", complete.levelcomp);
		complete.NextBtn.AddComponent<Button>();
		complete.levelfail = Make("LevelFail", null, false);
		complete.timeup = Make("TimeUp", null, false);
		complete.crasheddialoge = Make("CrashedDialoge", null, false);
		complete.timerTextFinal = Make("FinalTime", null, false);
		complete.timerTextFinal.AddComponent<Text>();
		complete.score = Make("Score", null, false);
		complete.score.AddComponent<Text>();
		complete.sound1 = sound;
		complete.generalcontrols = controls;
		complete.rank = new GameObject[10];
		for (int i = 0; i < 10; i++) complete.rank[i] = Make("Rank" + (i + 1), null, false);

		GameController game = Make("GameController").AddComponent<GameController>();
		game.pausedialog = Make("PauseDialoge", null, false);
		game.rateusdialoge = Make("RateUsDialoge", null, false);
		game.rateusdialoge.AddComponent<RateUsScript>().rateusdialoge = game.rateusdialoge;
		// The crash dialog is one object shared with GameCompleteScript.
		game.crasheddialoge = complete.crasheddialoge;
		game.rewindbtns = Make("RewindButtons", null, false);
		// Inside the hidden RewindButtons, RewindStart is shown and RewindPlay hidden, so showing
		// the group shows only the start button.
		Make("RewindStart", game.rewindbtns);
		Make("RewindPlay", game.rewindbtns, false);
		game.smooth = follow;
		game.text = objective;
		game.ObjectiveDialoge = Make("ObjectiveDialoge");
		game.horn = Make("Horn", carControls);
		game.gamecond = complete;
		game.controllers = carControls;
		game.generalcontrolls = controls;
		game.vehiclecams = cams;

		GameObject player = Make("Player", null, true, 0, 0, 1, false, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<HeroCtrl>();
		Gangsterworking gangster = player.AddComponent<Gangsterworking>();
		gangster.cash = Make("CashText").AddComponent<Text>();
		gangster.openvehicledoor = Make("OpenDoorBtn", null, false);
		gangster.openvehicledoor.AddComponent<Animation>();
		gangster.openvehicledoor.AddComponent<Button>();
		gangster.gamecond = complete;
		gangster.controllers = game;
		gangster.dollar = Make("Dollar");
		gangster.dollar.AddComponent<Animation>();
		gangster.player = player;
		gangster.carcontrols = carControls;
		gangster.Charactercontrols = characterControls;
		gangster.maincam = mainCam;
		gangster.handrifle = Make("HandRifle", player);
		gangster.backrifle = Make("BackRifle", player, false);
		gangster.aim = Make("Aim");
		gangster.objectivetext = objective;
		gangster.typetext = typing;
		gangster.SmallObjectiveDialoge = smallDialoge;
		gangster.smallobjtext = smallText;
		// A hidden 4-unit trigger 50 units back along z.
		gangster.finaldestine = Make("FinalDestination", null, false, 0, -50, 4, true);
		// Three empty slots, filled by vehicles 10 to 12 in the loop below.
		gangster.theftCarsTarget = new GameObject[3];

		LevelManager levels = Make("LevelManager").AddComponent<LevelManager>();
		GameObject parkingBar = Make("ParkingBar");
		// The bar starts empty; Image clamps fillAmount to 0..1.
		parkingBar.AddComponent<Image>().fillAmount = 0;
		GameObject parkingText = Make("ParkingText", null, false);
		SelectVehicle select = Make("SelectVehicle").AddComponent<SelectVehicle>();
		select.controller = game;
		// Vehicles 0 to 9 belong to SelectVehicle; 10 to 12 are the theft cars, found by their "cartarget".
		for (int i = 0; i < 13; i++)
		{
			// Vehicles 0 to 9 become children of SelectVehicle in index order, so its GetChild(n)
			// gives Vehicle n. Each sits at x = 100 + 10 i, e.g. Vehicle3 at 130 and Vehicle12 at
			// 220, with a solid 3-unit box; only Vehicle0 starts active and tagged Maincar.
			GameObject car = Make("Vehicle" + i, i < 10 ? select.gameObject : null, i == 0, 100 + 10 * i, 0, 3, false, i == 0 ? "Maincar" : "Untagged");
			car.AddComponent<Rigidbody>();
			car.AddComponent<VehicleStandardInput>();
			checkparking door = car.AddComponent<checkparking>();
			door.door = car.AddComponent<Animation>();
			door.player = player;
			door.charactercontrols = characterControls;
			door.carcontrols = carControls;
			GameObject campos = Make("campos", car);
			// Camera points cam0 to cam3 at local z 0, -1, -2 and -3.
			for (int c = 0; c < 4; c++) Make("cam" + c, campos, true, 0, -c);
			Make("BrakeLights", Make("Componets", car), false);
			// The seat checkparking.OpenDoor moves the player to.
			Make("PlayerPos", car, true, -1.5f);
			ArrowTarget arrow = Make("Arrow", car).AddComponent<ArrowTarget>();
			arrow.levelmanager = levels.gameObject;
			arrow.vehicle = select;
			arrow.gamecond = complete;
			arrow.camcontroller = cams;
			arrow.controls = controls;
			PerfectParking parking = car.AddComponent<PerfectParking>();
			parking.camcontrol = cams;
			parking.text = parkingText;
			parking.gamecond = complete;
			parking.sound = sound;
			parking.arrow = arrow;
			parking.controls = controls;
			parking.parkingimage = parkingBar;
			if (i >= 10)
			{
				// For i = 10, 11, 12 this makes CarTarget1 to CarTarget3, and the car fills
				// theftCarsTarget[0] to [2].
				Make("CarTarget" + (i - 9), car, true, 0, 0, 4, true, "cartarget");
				gangster.theftCarsTarget[i - 10] = car;
			}
		}

		levels.StartCount = Make("StartCount");
		foreach (string count in new string[] { "3", "2", "1", "GO" }) Make(count, levels.StartCount);
		levels.maincam = mainCam;
		levels.vehicle = select;
		// The same array object as Gangsterworking holds, so both see the same three cars.
		levels.theftCarsTarget = gangster.theftCarsTarget;
		levels.typretext = typing;
		levels.text = objective;
		// Level l gets ParkingPoints[l - 1] points; point k sits at local x 20 k and z 300 + 20 l,
		// so Level10Point9 is at (180, 0, 500). Levels and points start hidden.
		for (int l = 1; l <= 10; l++)
		{
			GameObject level = Make("Level" + l, levels.gameObject, false);
			for (int k = 1; k <= ParkingPoints[l - 1]; k++)
			{
				GameObject point = Make("Level" + l + "Point" + k, level, false, 20 * k, 300 + 20 * l);
				// Four 1-unit triggers at the point's corners, each tagged as named: odd b puts x
				// at -1.5, even at 1.5; b 1 and 2 put z at -1.5, b 3 and 4 at 1.5.
				for (int b = 1; b <= 4; b++) Make("park" + b, point, true, b % 2 == 0 ? 1.5f : -1.5f, b > 2 ? 1.5f : -1.5f, 1, true, "park" + b);
			}
		}
		levels.civilstargets = new GameObject[6];
		// Six hidden paths at x = -100 - 20 i, e.g. Path6 at -220; the path itself, not its
		// civilian, goes into civilstargets[i - 1].
		for (int i = 1; i <= 6; i++)
		{
			GameObject path = Make("Path" + i, null, false, -100 - 20 * i);
			path.AddComponent<splineMove>().speed = 2;
			path.AddComponent<MoveAnimator>();
			// Each path holds a hidden Standing figure and an active Civilian, both given death
			// scripts, with kinematic bone bodies.
			GameObject standing = Make("Standing" + i, path, false);
			Make("StandingBones" + i, standing).AddComponent<Rigidbody>().isKinematic = true;
			Death(standing, objective, typing, sound);
			GameObject civilian = Make("Civilian" + i, path, true, 0, 0, 1, false, "civil");
			civilian.AddComponent<Animation>();
			civilian.AddComponent<Rigidbody>().isKinematic = true;
			Make("Bones" + i, civilian).AddComponent<Rigidbody>().isKinematic = true;
			Make("Target" + i, civilian, true, 0, 0, 2, false, "civiltarget");
			// Path2 drops a phone, the others a wallet.
			Make("Money" + i, path, false, 3, 0, 1, true, i == 2 ? "mobile" : "wallet");
			Death(civilian, objective, typing, sound);
			// The detector's origin and Civilian are both the civilian itself.
			CivilianDetector detector = civilian.AddComponent<CivilianDetector>();
			detector.origin = civilian;
			detector.Civilian = civilian;
			levels.civilstargets[i - 1] = path;
		}
		// The bank is hidden at z 200 with no collider; its parts sit relative to it: BankDoors at
		// z 190, the side doors at x -10 and 10, the employee path at z 210.
		levels.banktarget = Make("Bank", null, false, 0, 200, 0, false, "bank");
		Make("BankDoors", levels.banktarget, true, 0, -10, 2, false, "bankdoors");
		Make("LeftDoor", levels.banktarget, true, -10, 0, 2, false, "leftdoor").AddComponent<Animation>();
		Make("RightDoor", levels.banktarget, true, 10, 0, 2, false, "rightdoor").AddComponent<Animation>();
		GameObject employeePath = Make("EmployeePath", levels.banktarget, true, 0, 10);
		employeePath.AddComponent<splineMove>();
		employeePath.AddComponent<MoveAnimator>();
		GameObject employee = Make("Employee", employeePath, true, 0, 0, 0, false, "civil");
		employee.AddComponent<Rigidbody>().isKinematic = true;
		// The dollar bag, a hidden trigger at z 205, goes to the employee's death script.
		Death(employee, objective, typing, sound).dolarbag = Make("DolarBag", levels.banktarget, false, 0, 5, 1, true, "dolar");

		// A traffic car 100 units back along z with a solid 3-unit box, nav speed 8, and corner
		// markers 1 unit to each side.
		GameObject traffic = Make("TrafficCar", null, true, 0, -100, 3, false, "TrafficCar");
		traffic.AddComponent<NavMeshAgent>().speed = 8;
		traffic.AddComponent<navMove>();
		DetectPlayerCar detect = traffic.AddComponent<DetectPlayerCar>();
		detect.leftcorner = Make("LeftCorner", traffic, true, -1);
		detect.rightcorner = Make("RightCorner", traffic, true, 1);
	}
}
