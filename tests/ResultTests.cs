/*
 * Checks the end-of-level flow in the gameplay scene: completing, failing, crashing, ranks, the
 * timer, pausing, restarting and moving to the next level. The properties at the top look up the
 * complete script, the controller, its timer and the music source by name on every use, so they
 * stay valid after a reload replaces the scene's objects. Results are read from UI text, active
 * panels, time scale, PlayerPrefs and logged ad calls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests : Play
{
	static GameCompleteScript Complete { get { return Get<GameCompleteScript>("GameCompleteScript"); } }
	static GameController Game { get { return Get<GameController>("GameController"); } }
	static Timer Clock { get { return Complete.time; } }
	static AudioSource Music { get { return Get<SoundManager>("SoundManager").source1; } }

	[Fact]
	public void LevelCompleteScoresTheTimeLeftAndUnlocksTheNextLevel()
	{
		// With 500 stored and 1:30.5 left, completing level 1 shows 01:30, raises the score to
		// 2860, stores LevelNo 2 and stops time.
		PlayerPrefs.SetInt("score", 500);
		Level(1);
		Clock.min = 1;
		Clock.sec = 30.5f;
		Frames(1);
		Complete.LevelComp();
		Assert.False(Music.isPlaying);
		Assert.True(Logged("MoPubAds.showAd interstitial-gameplay-end GameOver"));
		Assert.False(Find("Controls").activeSelf);
		Assert.True(Find("LevelComplete").activeSelf);
		Assert.Equal("01:30", Get<Text>("FinalTime").text);
		Assert.False(Find("TimerText").activeSelf);
		Assert.Equal("2860", Get<Text>("Score").text);
		Assert.Equal(2860, PlayerPrefs.GetInt("score"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Assert.True(Find("NextBtn").activeSelf);
		Assert.Equal("gamecompleteclip", Get<AudioSource>("SoundManager").lastOneShot.name);
		// A second LevelComp changes neither the score nor the stored level.
		Complete.LevelComp();
		Assert.Equal(2860, PlayerPrefs.GetInt("score"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		// Next leads to level selection, where level 2 is now unlocked and level 3 is still
		// locked.
		Game.NextLevelBtnClicked();
		Frames(2);
		Assert.False(Find("LevelLock2").activeSelf);
		Assert.True(Find("LevelLock3").activeSelf);
	}

	[Fact]
	public void LastLevelHidesNext()
	{
		// On level 10 the next button is hidden. LevelNo still steps to 11, while UnLockedLevels
		// stays at 10.
		PlayerPrefs.SetInt("UnLockedLevels", 10);
		Level(10);
		Complete.LevelComp();
		Assert.False(Find("NextBtn").activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal(10, PlayerPrefs.GetInt("UnLockedLevels"));
	}

	[Fact]
	public void FailKeepsTheScoreAndStopsTime()
	{
		PlayerPrefs.SetInt("score", 700);
		Level(1);
		Complete.LevelFail();
		Assert.True(Find("LevelFail").activeSelf);
		Assert.False(Find("Controls").activeSelf);
		Assert.Equal("700", Get<Text>("Score").text);
		Assert.Equal(700, PlayerPrefs.GetInt("score"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Music.isPlaying);
		Assert.Equal("gameoverclip", Get<AudioSource>("SoundManager").lastOneShot.name);
	}

	[Fact]
	public void CrashDialogLeadsToFailOrRewind()
	{
		Level(1);
		// Rewind hides the crash dialog and the car controls and shows the rewind buttons. The
		// cross button instead leads to the fail panel.
		Complete.Crashed();
		Assert.True(Find("CrashedDialoge").activeSelf);
		Find("CarControls").SetActive(true);
		Game.StartRewindBtnClick();
		Assert.True(Find("RewindButtons").activeSelf);
		Assert.True(Find("RewindPlay").activeSelf);
		Assert.False(Find("CrashedDialoge").activeSelf);
		Assert.False(Find("CarControls").activeSelf);
		Complete.Crashed();
		Game.crossbtn();
		Assert.False(Find("CrashedDialoge").activeSelf);
		Assert.True(Find("LevelFail").activeSelf);
		// warningdialoge sets time scale back to 1 and plays the button clip.
		Complete.warningdialoge();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("buttonClip", Get<AudioSource>("SoundManager").lastOneShot.name);
	}

	[Fact]
	public void RankShowsItsImageThenCompletesTheLevel()
	{
		Level(6);
		// setRank 6 shows Rank6 and stores its rank name. The rank image stays for about 2 s
		// before LevelComplete replaces it.
		Find("GameCompleteScript").SendMessage("setRank", 6);
		Assert.True(Find("Rank6").activeSelf);
		Assert.Equal("Most wanted", PlayerPrefs.GetString("rank"));
		EngineHost.Run(1.9f);
		Assert.False(Find("LevelComplete").activeSelf);
		EngineHost.Run(0.2f);
		Assert.False(Find("Rank6").activeSelf);
		Assert.True(Find("LevelComplete").activeSelf);
	}

	[Fact]
	public void TimerCountsDownWithPaddingAndRollsMinutes()
	{
		Level(1);
		// Digits are zero-padded and seconds are shown whole. When the seconds run out, a minute
		// rolls over, so 2:00.01 reads 01:59 after one frame.
		EngineHost.Run(1f);
		Assert.Equal("09:57", Get<Text>("TimerText").text);
		Clock.min = 3;
		Clock.sec = 7.5f;
		Frames(1);
		Assert.Equal("03:07", Get<Text>("TimerText").text);
		Clock.sec = 10.5f;
		Frames(1);
		Assert.Equal("03:10", Get<Text>("TimerText").text);
		Clock.min = 2;
		Clock.sec = 0.01f;
		Frames(1);
		Assert.Equal("01:59", Get<Text>("TimerText").text);
	}

	[Fact]
	public void TimerCallsTimeUpOnceAtZero()
	{
		Level(1);
		// From 1.5 s left, the timer reads 00:01 after 0.4 s and shows time up 0.2 s later. The
		// extra frames must still log only one end-of-gameplay ad.
		Clock.min = 0;
		Clock.sec = 1.5f;
		EngineHost.Run(0.4f);
		Assert.Equal("00:01", Get<Text>("TimerText").text);
		Assert.False(Find("TimeUp").activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(Find("TimeUp").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Frames(5);
		Assert.Single(Regex.Matches(log.ToString(), "showAd interstitial-gameplay-end"));
	}

	[Fact]
	public void PauseCountsUpToTwoAndResumeUndoesIt()
	{
		Level(1);
		// Pausing hides the controls and stops time, and each pause raises rateuscounter. At 2,
		// the main menu button shows the rate dialog, resets the counter and stays on scene 3, and
		// the next press loads the menu.
		Game.pausebtnClicked();
		Assert.True(Find("PauseDialoge").activeSelf);
		Assert.False(Find("Controls").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Constants.gamePause);
		Game.ResumebtnClicked();
		Assert.False(Find("PauseDialoge").activeSelf);
		Assert.True(Find("Controls").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Game.pausebtnClicked();
		Game.pausebtnClicked();
		Assert.Equal(2, Constants.rateuscounter);
		Game.MainMenubtnClicked();
		Assert.True(Find("RateUsDialoge").activeSelf);
		Assert.Equal(0, Constants.rateuscounter);
		Assert.Equal(1f, Time.timeScale);
		Frames(1);
		Assert.Equal(3, Application.loadedLevel);
		Game.MainMenubtnClicked();
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RestartsReplayTheLevel()
	{
		Level(2);
		GameController before = Game;
		// Restarting from pause resets the time scale and reloads scene 3 with new objects at the
		// same level.
		Game.pausebtnClicked();
		Game.PauseRestartbtnClicked();
		Assert.Equal(1f, Time.timeScale);
		Frames(1);
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotSame(before, Game);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Frames(1);
		// Completing moves LevelNo to 3, and RestartbtnClicked sets it back to 2. A second restart
		// keeps it at 2.
		Complete.LevelComp();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
		Game.RestartbtnClicked();
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Frames(2);
		Assert.True(Find("Level2").activeSelf);
		Game.RestartbtnClicked();
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void NextLevelAndTapHere()
	{
		Level(4);
		// taphere closes the objective and resumes time.
		Time.timeScale = 0;
		Game.taphere();
		Assert.False(Find("ObjectiveDialoge").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// NextLevelBtnClicked with LevelNo 11 reloads the gameplay scene, while with 10 it loads
		// level selection.
		PlayerPrefs.SetInt("LevelNo", 11);
		Game.NextLevelBtnClicked();
		Frames(1);
		Assert.Equal(3, Application.loadedLevel);
		PlayerPrefs.SetInt("LevelNo", 10);
		Game.NextLevelBtnClicked();
		Frames(1);
		Assert.Equal(2, Application.loadedLevel);
	}
}
