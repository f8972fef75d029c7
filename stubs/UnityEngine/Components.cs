// Stand-in for the Unity engine's built-in components: box colliders and plain physics queries, and the
// animation, audio, sprite, line, camera and navigation parts, which keep their state and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	// An axis-aligned box on the object's position, size its extent in world units.
	public class Collider : Component
	{
		static int lastId;
		internal int id = ++lastId;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Live { get { return gameObject.activeInHierarchy; } }

		internal bool Holds(Vector3 p, int axis)
		{
			float c = transform.position[axis], h = size[axis] * 0.5f;
			return p[axis] >= c - h && p[axis] <= c + h;
		}

		internal bool Overlaps(Collider other)
		{
			for (int i = 0; i < 3; i++)
			{
				float d = transform.position[i] - other.transform.position[i];
				if (System.Math.Abs(d) >= (size[i] + other.size[i]) * 0.5f) return false;
			}
			return true;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
		}

		// The nearest live box along the ray within maxDistance; a box that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in EngineHost.Live(typeof(Collider)))
			{
				if (!c.Live || (c.Holds(origin, 0) && c.Holds(origin, 1) && c.Holds(origin, 2))) continue;
				float near = 0f, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float lo = c.transform.position[i] - c.size[i] * 0.5f, hi = lo + c.size[i];
					if (System.Math.Abs(d[i]) < 1e-9f)
					{
						if (origin[i] < lo || origin[i] > hi) near = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo - origin[i]) / d[i], t2 = (hi - origin[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near <= best)
				{
					best = near;
					hitInfo.collider = c;
					hitInfo.point = origin + d * near;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Animation : Behaviour
	{
		string playing;
		public bool isPlaying { get { return playing != null; } }
		public void Play() { playing = ""; }
		public bool Play(string animation) { playing = animation; return true; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip lastOneShot;
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class LineRenderer : Component
	{
		Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points.ContainsKey(index) ? points[index] : Vector3.zero; }
	}

	// Orthographic: a screen pixel is a hundredth of a unit along the camera's right and up.
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position + r * Vector3.right * (position.x * 0.01f) + r * Vector3.up * (position.y * 0.01f);
			return new Ray(origin, r * Vector3.forward);
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed;
	}

	public class Resources
	{
		// No art ships: a sprite asked for is a blank placeholder of that name.
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(Sprite)) { Sprite s = new Sprite(); s.name = path; return s; }
			return null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float fillAmount { get { return fill; } set { fill = value < 0f ? 0f : value > 1f ? 1f : value; } }
	}

	public class Button : Behaviour { }
}
