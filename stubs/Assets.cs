// Stand-ins for the store assets the scripts use (not the assets themselves): SWS waypoint movers, the EVP
// vehicle input, the standard assets' SmoothFollow, the CnControls joystick, iTween and the HeroCtrl
// character controller. They keep the state the scripts set and move nothing by themselves.
using System.Collections;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed;
		public int currentPoint;
		public bool paused;
		public void Pause(float seconds) { paused = true; }
		public void Resume() { paused = false; }
	}

	public class navMove : MonoBehaviour
	{
		public void ChangeSpeed(float value) { GetComponent<NavMeshAgent>().speed = value; }
	}

	public class MoveAnimator : MonoBehaviour { }
}

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public float forwardInput, reverseInput, handbrakeInput, steerval;
	}
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance, height;
	}
}

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour { }
}

public class HeroCtrl : MonoBehaviour
{
	public enum BaseState { Base }
	public BaseState baseState;
}

// The screen fades are rendering and do nothing here; MoveTo sets the local x at once, then calls back.
public class iTween : MonoBehaviour
{
	public static void CameraFadeAdd() { }
	public static void CameraFadeFrom(float amount, float time) { }
	public static void CameraFadeTo(float amount, float time) { }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.localPosition;
		target.transform.localPosition = new Vector3((float)args["x"], p.y, p.z);
		GameObject callee = args["oncompletetarget"] as GameObject;
		if (callee != null && args.ContainsKey("oncomplete")) callee.SendMessage((string)args["oncomplete"]);
	}
}
