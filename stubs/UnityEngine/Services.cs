// Stand-in for the Unity engine's services: input (set by the host), application and scene loading,
// player preferences in memory, time, random numbers, logging, and the Android bridge, which only logs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The device: the host sets the mouse, touches and released keys for the next frame.
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, wasHeld;
		internal static List<Touch> touches = new List<Touch>();
		internal static List<KeyCode> keysUp = new List<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked, and any other button reads as up, unlike Unity, which tracks
		/// each mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return EngineHost.platform; } }
		public static int loadedLevel { get { return EngineHost.scene; } }
		/// <summary>
		/// Gives "scene " plus the build index, unlike Unity, which gives the loaded scene's own
		/// name.
		/// </summary>
		public static string loadedLevelName { get { return "scene " + EngineHost.scene; } }
		public static void LoadLevel(int index) { EngineHost.pendingScene = index; }
		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Does nothing: values live only in memory and EngineHost.Reset clears them, while Unity
		/// writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		internal static System.Random numbers = new System.Random(1);
		public static int Range(int min, int max) { return max <= min ? min : numbers.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava: " + className + "." + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName) : default(T);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
		public static Scene GetActiveScene() { Scene s = new Scene(); s.buildIndex = EngineHost.scene; return s; }
	}
}
