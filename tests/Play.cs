using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the example's scenes registered, and reads what the
/// scripts log.
/// </summary>
public class Play : IDisposable
{
	static readonly TextWriter stdout = Console.Out;
	protected StringWriter log = new StringWriter();

	public Play()
	{
		EngineHost.Reset();
		EngineHost.frameTime = 0.02f;
		Scenes.Register();
		Console.SetOut(log);
	}

	public void Dispose() { Console.SetOut(stdout); }

	// Loads a scene through its builder and runs its first frame.
	protected static void Load(int buildIndex)
	{
		EngineHost.LoadScene(buildIndex);
		Frames(1);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame();
	}

	// The gameplay scene for a stored level.
	protected static void Level(int levelNo)
	{
		PlayerPrefs.SetInt("LevelNo", levelNo);
		Load(3);
	}

	// Puts the object there and runs a frame, so the physics messages follow.
	protected static void Move(string name, float x, float z)
	{
		Find(name).transform.position = new Vector3(x, 0, z);
		Frames(1);
	}

	protected static GameObject Find(string name) { return EngineHost.Find(name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	protected bool Logged(string line) { return log.ToString().Contains(line); }
}
