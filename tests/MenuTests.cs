/*
 * Loads the menu scenes by build index and checks splash timing, the main menu buttons, vehicle
 * and level selection, the rate dialog, and the analytics and game manager objects that persist
 * across loads. Tap sends a named message and then runs one frame, which lets a scene load
 * requested by a button take effect before Application.loadedLevel is read. Purchases, locks and
 * choices are checked through PlayerPrefs, and outside calls through the lines the scripts write
 * to the captured log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// arg is passed through for handlers that take a value, such as SetMission.
	/// </summary>
	static void Tap(string name, string method, object arg = null)
	{
		Find(name).SendMessage(method, arg);
		Frames(1);
	}

	[Fact]
	public void SplashLoadsGameplayAfterOneAndAHalfSeconds()
	{
		// With a level stored, the splash stays on scene 0 at 1.4 s and is on scene 3 by 1.6 s.
		PlayerPrefs.SetInt("LevelNo", 1);
		Scenes.Make("Splash").AddComponent<SplashScreenScript>();
		EngineHost.Run(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		EngineHost.Run(0.2f);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuStartsAdsAndAnalyticsAndItsButtonsWork()
	{
		Load(0);
		// Loading the menu logs the banner and start interstitial calls. It sends exactly a
		// session and then a MainMenu screen hit.
		Assert.True(Logged("MoPubAds.initBanner banner BOTTOM_CENTER"));
		Assert.True(Logged("MoPubAds.showAd interstitial-start MainMenuScene"));
		Assert.Equal(new string[] { "session", "screen MainMenu" }, GoogleAnalyticsV4.sent.ToArray());
		Tap("MainMenu", "RateBtnClicked");
		// Rate opens a mailto link to GameConstants.EMAIL_ID with a subject, more-fun opens the
		// more-apps URL, and play loads scene 1.
		Assert.True(Logged("Application.OpenURL: mailto:" + GameConstants.EMAIL_ID + "?subject="));
		Tap("MainMenu", "MorefunBtnClicked");
		Assert.True(Logged("Application.OpenURL: " + GameConstants.MORE_APPS_URL));
		Tap("MainMenu", "PlayBtnClicked");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackShowsTheExitDialogOnAndroidOnly()
	{
		Load(0);
		// On the default platform, releasing Escape logs no exit dialog. After a reset to Android,
		// it calls the Java exit dialog and shows the exit interstitial.
		EngineHost.ReleaseKey(KeyCode.Escape);
		Frames(1);
		Assert.False(Logged("ShowExitDialog"));
		EngineHost.Reset();
		EngineHost.platform = RuntimePlatform.Android;
		Load(0);
		EngineHost.ReleaseKey(KeyCode.Escape);
		Frames(1);
		Assert.True(Logged("AndroidJava: com.unity.exitdialog.MainActivity.instance.ShowExitDialog"));
		Assert.True(Logged("MoPubAds.showAd interstitial-exit GameExit"));
	}

	[Fact]
	public void StoredScoreBuysVehiclesInOrder()
	{
		// A stored 5500 buys vehicles 1 and 2 and leaves 500, so the two cost 5000 together.
		// Vehicle 3 stays locked.
		PlayerPrefs.SetInt("score", 5500);
		Load(1);
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle1Unlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle2Unlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("vehicle3Unlock"));
		Assert.Equal("500", Get<Text>("ScoreText").text);
		// Mission progress reads 0 of 25, and Mission0_0 is the selected mission.
		Assert.Equal("0 / 25", Get<Text>("MissionText").text);
		Assert.Equal("Mission0_0", PlayerPrefs.GetString("mission"));
	}

	[Fact]
	public void VehicleBrowsingWrapsAndShowsLocks()
	{
		PlayerPrefs.SetInt("score", 2000);
		PlayerPrefs.SetInt("vehicle1mission2", 1);
		Load(1);
		// Prev from the first vehicle wraps to Vehicle4, which is shown locked with its missions.
		// Two nexts then pass Vehicle0 and reach Vehicle1.
		Tap("LevelSelection", "PrevVehicle");
		Assert.True(Find("Vehicle4").activeSelf);
		Assert.True(Find("VehicleLock").activeSelf);
		Assert.True(Find("Missions4").activeSelf);
		Tap("LevelSelection", "nextVehicle");
		Tap("LevelSelection", "nextVehicle");
		Assert.False(Find("Vehicle0").activeSelf);
		Assert.True(Find("Vehicle1").activeSelf);
		Assert.False(Find("VehicleLock").activeSelf);
		// With vehicle1mission2 set, Lock1_1 shows while Lock1_0 and Lock1_2 are hidden, and
		// Mission1_3 animates.
		Assert.False(Find("Lock1_0").activeSelf);
		Assert.True(Find("Lock1_1").activeSelf);
		Assert.False(Find("Lock1_2").activeSelf);
		Assert.True(Get<Animation>("Mission1_3").isPlaying);
		Assert.Equal("Mission1_0", PlayerPrefs.GetString("mission"));
		// SetMission stores the chosen name. Next on an unlocked vehicle saves vehicle 1 and loads
		// scene 2.
		Tap("LevelSelection", "SetMission", "Mission1_2");
		Assert.Equal("Mission1_2", PlayerPrefs.GetString("mission"));
		Tap("LevelSelection", "Next");
		Assert.Equal(1, PlayerPrefs.GetInt("vehicle"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void NextOnALockedVehicleStaysAndPrevGoesBack()
	{
		Load(1);
		// With nothing stored in this test, the next vehicle is locked. Next stays on scene 1
		// without the loading panel, and Prev returns to scene 0.
		Tap("LevelSelection", "nextVehicle");
		Tap("LevelSelection", "Next");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Find("Loading").activeSelf);
		Tap("LevelSelection", "Prev");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksGoesBackAndStartsTheChosenLevel()
	{
		Load(2);
		// Only level 1 starts unlocked, and Back loads scene 1.
		Assert.False(Find("LevelLock1").activeSelf);
		Assert.True(Find("LevelLock2").activeSelf);
		Assert.True(Find("LevelLock10").activeSelf);
		Tap("LevelSelection", "Back");
		Assert.Equal(1, Application.loadedLevel);
		Load(2);
		// SelectLevel 4 shows its objective and the loading panel and stores LevelNo at once. The
		// gameplay scene loads on the following frame.
		Find("LevelSelection").SendMessage("SelectLevel", 4);
		Assert.True(Find("Objective4").activeSelf);
		Assert.True(Find("Loading").activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Frames(1);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void RateUsChoicesCloseTheDialogAndReturnToTheMenu()
	{
		// Both choices hide the dialog and load scene 0 on the next frame, and ILikeIt also opens
		// the store page for GameConstants.PACKAGE_NAME. The second choice starts from scene 2, so
		// its return to 0 is visible.
		GameObject dialog = Scenes.Make("RateUs");
		RateUsScript rate = dialog.AddComponent<RateUsScript>();
		rate.rateusdialoge = dialog;
		rate.ILikeIt();
		Assert.False(dialog.activeSelf);
		Assert.True(Logged("Application.OpenURL: market://details?id=" + GameConstants.PACKAGE_NAME));
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		EngineHost.LoadScene(2);
		dialog = Scenes.Make("RateUs");
		rate = dialog.AddComponent<RateUsScript>();
		rate.rateusdialoge = dialog;
		rate.Dismise();
		Assert.False(dialog.activeSelf);
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AnalyticsLastsAcrossLoadsAndLogsEachScreen()
	{
		Load(0);
		// The analytics instance made by the menu survives both loads. A later copy logs that it
		// destroys itself, and the same instance remains.
		GoogleAnalytics first = GoogleAnalytics.instance;
		Tap("MainMenu", "PlayBtnClicked");
		Tap("LevelSelection", "Prev");
		Assert.True(first);
		Assert.Same(first, GoogleAnalytics.instance);
		Assert.True(Logged("Another Instance Exists So Destroying Current"));
		// Five hits in this order. The event sent below is then the sixth, at index 5.
		Assert.Equal(new string[] { "session", "screen MainMenu", "screen CarSelection", "screen MainMenu", "screen MainMenu" }, GoogleAnalyticsV4.sent.ToArray());
		GoogleAnalytics.instance.SendEvent(GameAnalytics_Events.LevelEnded);
		Assert.Equal("event Event_TEST_CAT Event_TEST_ACTION LevelEnded 1", GoogleAnalyticsV4.sent[5]);
		// With no analytics object in the scene, a new one is made; having no session, it sends nothing.
		EngineHost.Reset();
		Assert.Equal("_googleAnalytics", GoogleAnalytics.instance.name);
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MainMenu);
		Assert.Empty(GoogleAnalyticsV4.sent);
	}

	[Fact]
	public void GameManagerCountsPlaysAndKeepsProgress()
	{
		// A stored play count of 4 becomes 5 after the menu loads.
		PlayerPrefs.SetInt("gamecountkey", 4);
		Load(0);
		Assert.Equal(5, PlayerPrefs.GetInt("gamecountkey"));
		Assert.Same(Get<GameManager>("GameManager"), GameManager.instance);
		GameManager.instance.Rateus();
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		GameManager.instance.LevelCompleted();
		Assert.Equal(2, GameManager.instance.LevelNumber);
		// After loading scene 2, the instance is an object named _gamemanager, and loading scene 1
		// keeps that same object.
		EngineHost.LoadScene(2);
		GameManager made = GameManager.instance;
		Assert.Equal("_gamemanager", made.name);
		EngineHost.LoadScene(1);
		Assert.Same(made, GameManager.instance);
	}

	[Fact]
	public void GameConstantsAdsRestoreAndReset()
	{
		// DisableAds clears the flag and stores the remove-ads key. The restore button counts as
		// disabled only once unlocked is also set.
		GameConstants.DisableAds();
		Assert.False(GameConstants.isAdsEnabled);
		Assert.Equal(1, PlayerPrefs.GetInt("kick.bcsim.removeads"));
		PlayerPrefs.SetInt("removeads", 1);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 9;
		GameConstants.levelNo = 4;
		// Reset clears the four flags and the coin count but keeps levelNo.
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		Assert.Equal(4, GameConstants.levelNo);
		// These statics are put back, so later tests see ads enabled and level 1.
		GameConstants.isAdsEnabled = true;
		GameConstants.levelNo = 1;
	}
}
