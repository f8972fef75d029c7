// Stand-in for the Unity engine (not the engine itself): objects, components, behaviours and transforms,
// plain enough for the game's scripts to run on .NET. The frame loop lives in EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		// Like Unity: a destroyed object reads as null and as false.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return aLive == bLive;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { EngineHost.doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here: a component passed in fails the cast and
			// throws, while Unity copies the component's object and returns the new component.
			GameObject copy = EngineHost.Clone((GameObject)original, null);
			EngineHost.Awaken(copy);
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in EngineHost.Live(type))
				return c;
			return null;
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) EngineHost.Awaken(this);
			else EngineHost.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			EngineHost.Awaken(this);
			return c;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (!activeInHierarchy) return found.ToArray();
			foreach (Component c in components)
				if (c is T) found.Add((T)(object)c);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return Array.FindAll(GetComponentsInChildren<Component>(), c => type.IsInstanceOfType(c));
		}

		// Calls the named method on every behaviour of this object, as a tap on a wired button does.
		public void SendMessage(string methodName, object value = null)
		{
			if (!EngineHost.Message(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The name is compared whole, so a slash matches only literally, while Unity reads it as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag with no live match gives null here, while Unity throws for a tag that is not
			// defined.
			foreach (GameObject go in EngineHost.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing here, while Unity gives back a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.Step(new EngineHost.Routine(this, routine));
		}

		// Only coroutines started by name stop here, and the scripts start none that way.
		public void StopCoroutine(string methodName) { }

		public void StopAllCoroutines() { EngineHost.routines.RemoveAll(r => r.owner == this); }

		public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

		IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			EngineHost.Send(this, methodName, null);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.position + _parent.rotation * _localPosition; }
			// No scale is kept, so only the parent's position and rotation apply; Unity also
			// applies the parents' scale.
			set { _localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (!ReferenceEquals(_parent, null)) _parent.children.Remove(this);
				_parent = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir);
		}

		public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
