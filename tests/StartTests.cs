/*
 * Runs the whole program on a scripted command stream from standard input, then checks the saved
 * mission, the logged UI states and the loaded level.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : Play
{
	// The README's session, typed into the example (and a mission tapped): menu to level 1, a kill, a pickup, both parkings.
	[Fact]
	public void TypedSessionPlaysLevelOneThrough()
	{
		// Console.SetIn replaces standard input with this reader, so the joined strings arrive one
		// command per line.
		Console.SetIn(new StringReader(string.Join("\n", new string[] {
			"MainMenu PlayBtnClicked", "LevelSelection SetMission Mission0_3", "LevelSelection Next", "LevelSelection SelectLevel 1",
			"wait 2", "show TimerText", "show Level1",
			"Civilian1 checktarget Civilian1", "wait 1.2", "move Player -117 0 0", "show CashText",
			"move Maincar 20 0 320", "wait 2.5", "move Maincar 40 0 320", "wait 8.5",
			"show Score", "show LevelComplete", "GameController NextLevelBtnClicked" })));
		Program.Main();
		Assert.Equal("Mission0_3", UnityEngine.PlayerPrefs.GetString("mission"));
		Assert.True(Logged("TimerText: active at (0.0, 0.0, 0.0) text \"09:56\""));
		Assert.True(Logged("Level1: active"));
		// A regex is used because the cash text may read 100, 200, 300 or 400.
		Assert.Matches("CashText: active at .* text \"[1-4]00\"", log.ToString());
		Assert.True(Logged("Level Over"));
		Assert.True(Logged("LevelComplete: active"));
		// After NextLevelBtnClicked, the loaded level index is expected to be 2.
		Assert.Equal(2, UnityEngine.Application.loadedLevel);
	}
}
