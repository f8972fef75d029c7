// Stand-in for the Unity engine's player loop, and the few members the host (example, tests) calls:
// register scene builders, load a scene, run frames, set input, reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double until;
			internal int frame;
			internal Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; this.body = body; }
		}

		public static float frameTime = 0.02f;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> doomed = new List<Object>();
		internal static int scene, pendingScene = -1;
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static double time;
		static int frameCount;

		public static void RegisterScene(int buildIndex, Action build) { builders[buildIndex] = build; }

		// Loads now: the old scene's objects go (but those kept across loads), the builder makes the new
		// one, Awake runs, then the survivors hear OnLevelWasLoaded.
		public static void LoadScene(int buildIndex)
		{
			pendingScene = -1;
			List<GameObject> survivors = new List<GameObject>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.root.gameObject.persistent) survivors.Add(go);
				else Kill(go);
			}
			contacts.Clear();
			scene = buildIndex;
			building = true;
			try { builders[buildIndex](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Awaken(go);
			foreach (GameObject go in survivors) Message(go, "OnLevelWasLoaded", buildIndex);
		}

		// One frame; true when it ended by loading a scene.
		public static bool Frame()
		{
			// Each frame lasts exactly frameTime times timeScale (0.02 s at the defaults), unlike
			// Unity, where deltaTime is the measured length of the last frame.
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start", null); }
			Contacts();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && (r.frame > 0 ? frameCount >= r.frame : time >= r.until - 1e-5)) Step(r);
			foreach (Object o in doomed.ToArray())
			{
				GameObject go = o as GameObject;
				if (go != null) Kill(go);
				else { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}
			doomed.Clear();
			Input.wasHeld = Input.held;
			Input.touches.Clear();
			Input.keysUp.Clear();
			if (pendingScene < 0) return false;
			LoadScene(pendingScene);
			return true;
		}

		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += frameTime) Frame();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			routines.Clear();
			doomed.Clear();
			contacts.Clear();
			PlayerPrefs.values.Clear();
			GoogleAnalyticsV4.sent.Clear();
			Input.touches.Clear();
			Input.keysUp.Clear();
			Input.held = Input.wasHeld = false;
			Random.numbers = new System.Random(1);
			Time.timeScale = 1f;
			platform = RuntimePlatform.LinuxPlayer;
			time = 0;
			scene = 0;
			pendingScene = -1;
		}

		public static void SetMouse(Vector3 position, bool held) { Input.mouse = position; Input.held = held; }
		public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }
		public static void ReleaseKey(KeyCode key) { Input.keysUp.Add(key); }

		// Any object of the scene by name, active or not; then the first active one with that tag.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in objects)
				if (go.name == name) return go;
			return GameObject.FindGameObjectWithTag(name);
		}

		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) { b.awoken = true; Send(b, "Awake", null); }
			}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static IEnumerable<Component> Live(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found;
		}

		static IEnumerable<Component> Behaviours() { return Live(typeof(MonoBehaviour)); }

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.Copy();
				cc.gameObject = copy;
				MonoBehaviour b = cc as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				copy.components.Add(cc);
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
			return copy;
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
			routines.RemoveAll(r => r.owner.gameObject == go);
		}

		// Sends a message to every behaviour of the object; true when one of them has the method.
		internal static bool Message(GameObject go, string name, object value)
		{
			bool heard = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && Send(b, name, value)) heard = true;
			}
			return heard;
		}

		// Calls the method of that exact name, private ones too; one returning IEnumerator runs as a coroutine.
		internal static bool Send(MonoBehaviour b, string name, object value)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1 && (m == null || candidate.GetParameters().Length == 1)) m = candidate;
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			catch (Exception e)
			{
				Exception cause = e.InnerException ?? e;
				Debug.Log(cause.GetType().Name + ": " + cause.Message + " (" + key + ")");
			}
			return true;
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
		internal static void Step(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message + " (coroutine of " + r.owner.GetType().Name + ")");
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = wait == null ? frameCount + 1 : 0;
			r.until = wait == null ? 0 : time + wait.seconds;
			if (r.owner.gameObject.activeInHierarchy) routines.Add(r);
		}

		// Pairs of live boxes that overlap hear Enter, then Stay (triggers), then Exit when they part.
		static void Contacts()
		{
			List<Collider> live = new List<Collider>();
			foreach (Component c in Live(typeof(Collider)))
				if (((Collider)c).Live) live.Add((Collider)c);
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (live[i].Overlaps(live[j]))
						now[((long)Math.Min(live[i].id, live[j].id) << 32) | (uint)Math.Max(live[i].id, live[j].id)] = new Collider[] { live[i], live[j] };
			Dictionary<long, Collider[]> before = contacts;
			contacts = now;
			foreach (KeyValuePair<long, Collider[]> old in before)
			{
				Collider a = old.Value[0], b = old.Value[1];
				if (!now.ContainsKey(old.Key) && a.Live && b.Live)
					Touch(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
			}
			foreach (KeyValuePair<long, Collider[]> pair in now)
			{
				Collider a = pair.Value[0], b = pair.Value[1];
				bool trigger = a.isTrigger || b.isTrigger;
				if (!before.ContainsKey(pair.Key)) Touch(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (trigger) Touch(a, b, "OnTriggerStay");
			}
		}

		static void Touch(Collider a, Collider b, string message)
		{
			bool trigger = message.StartsWith("OnTrigger");
			Message(a.gameObject, message, trigger ? (object)b : new Collision(b.gameObject));
			Message(b.gameObject, message, trigger ? (object)a : new Collision(a.gameObject));
		}
	}
}
