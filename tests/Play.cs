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
		GoogleAnalyticsV4.sent.Clear();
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

	protected static GameObject Find(string name) { return EngineHost.Find(name); }
	protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	protected bool Logged(string line) { return log.ToString().Contains(line); }
}
