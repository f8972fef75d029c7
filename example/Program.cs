using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as Unity would: registers the scenes, loads scene 0 and runs the frame loop,
/// turning each typed line into what a player does:
///   &lt;object&gt; &lt;method&gt; [arg]   a tap on a button wired to that method (text stays text where it takes text)
///   move &lt;object&gt; &lt;x&gt; &lt;y&gt; &lt;z&gt;   the player walks or drives it there
///   wait &lt;seconds&gt;              frames run for that long
///   show &lt;object&gt;               whether it is active, where it is, and its Text
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		EngineHost.LoadScene(0);
		Settle();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (words[0] == "wait" && words.Length == 2) EngineHost.Run(Number(words[1]));
			else if (words[0] == "show" && words.Length == 2) Show(words[1]);
			else if (words[0] == "move" && words.Length == 5) Move(words[1], new Vector3(Number(words[2]), Number(words[3]), Number(words[4])));
			else if (words.Length == 2 || words.Length == 3) Tap(words[0], words[1], words.Length == 3 ? words[2] : null);
			else Console.WriteLine("? " + line);
		}
	}

	// A frame, and one more after each scene load, so the new scene has started before the next tap.
	static void Settle()
	{
		while (EngineHost.Frame()) { }
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Tap(string name, string method, string arg)
	{
		GameObject target = EngineHost.Find(name);
		if (target == null || !target.activeInHierarchy)
		{
			Console.WriteLine("? no active " + name);
			return;
		}
		object value = null;
		int number;
		GameObject named = arg == null ? null : EngineHost.Find(arg);
		if (arg != null && TakesText(target, method)) value = arg;
		else if (arg != null && int.TryParse(arg, out number)) value = number;
		else if (named != null && named.GetComponent<Button>() != null) value = named.GetComponent<Button>();
		else if (named != null) value = named;
		else value = arg;
		target.SendMessage(method, value);
		Settle();
	}

	// Whether a script of the object has that method taking text, as a mission button's SetMission does.
	static bool TakesText(GameObject target, string method)
	{
		foreach (MonoBehaviour b in target.GetComponentsInChildren<MonoBehaviour>())
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (b.gameObject == target && m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string)) return true;
		return false;
	}

	static void Move(string name, Vector3 to)
	{
		GameObject target = EngineHost.Find(name);
		if (target == null) { Console.WriteLine("? no " + name); return; }
		target.transform.position = to;
		Settle();
	}

	static void Show(string name)
	{
		GameObject target = EngineHost.Find(name);
		if (target == null) { Console.WriteLine("? no " + name); return; }
		Text text = target.GetComponent<Text>();
		Console.WriteLine(name + ": " + (target.activeInHierarchy ? "active" : "inactive") + " at " + target.transform.position + (text != null ? " text \"" + text.text.Replace("\n", "\\n") + "\"" : ""));
	}
}
