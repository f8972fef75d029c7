/*
 * Points the SmoothFollow on MainCam at children of a car's "campos" object and sets its distance
 * and height. Cameras holds that campos object. Start fills it from the object tagged "Maincar",
 * or SetDefaultCamPos fills it later, and every other method relies on it being set. Child 0 is
 * the main follow point, turned 0 or 180 degrees for forward and rear views, and children 1 to 3
 * are alternate views. ChangeCam cycles through five views. ChangeCameraOnReverse saves the
 * current follow settings and ChangeCameraOnDrive restores them. RotateFreely makes Update spin
 * child 0 continuously.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class CameraController : MonoBehaviour {

	public GameObject MainCam;
	private GameObject Cameras;
	private bool start;
	private bool rotate;
	private Vector3 compos;

	/// <summary>
	/// Current view in the 1 to 5 cycle of ChangeCam; starting at 1 makes the first call switch to
	/// view 2.
	/// </summary>
	private int cam=1;


	/// <summary>
	/// Target, distance and height saved by ChangeCameraOnReverse; ChangeCameraOnDrive restores
	/// them, so it relies on a Reverse having run first.
	/// </summary>
	GameObject lastactivecam;
	float lastdistance;
	float lastheight;


	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("Maincar")){
		Cameras = GameObject.FindGameObjectWithTag("Maincar").transform.FindChild("campos").gameObject;
		MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
		MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
		MainCam.transform.GetComponent<SmoothFollow>().height = 3f;}
	}
	public void SetDefaultCamPos(GameObject obj){

		Cameras = obj.transform.FindChild("campos").gameObject;
		MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
		MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
		MainCam.transform.GetComponent<SmoothFollow>().height = 3f;

	}

	public void RotateFreely(){Debug.Log("freely");
		rotate = true;Debug.Log("freely");
		if(Cameras.transform.parent.tag  == "Maincar"){
			MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
			MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
			MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
		}
	}

	void Update () {
		Debug.Log("freely : " + rotate);
		if(rotate){
			Debug.Log("rotate");
		// Turns the main follow point 60 degrees per second about its vertical axis, so the six
		// seconds ArrowTarget waits before completion give one full turn.
		Cameras.transform.GetChild(0).transform.Rotate(new Vector3(0,Time.deltaTime*60f,0));}
	}

	
	public void ChangeCameraOnReverse(){
		if(Cameras.transform.parent.tag  == "Maincar"){
			lastactivecam = MainCam.transform.GetComponent<SmoothFollow>().target.gameObject;
			lastdistance = MainCam.transform.GetComponent<SmoothFollow>().distance;
			lastheight = MainCam.transform.GetComponent<SmoothFollow>().height;
			// Flipping the follow point 180 degrees makes the follow camera view the car from the
			// opposite side.
			Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0,180f,0);
		MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
		MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
		MainCam.transform.GetComponent<SmoothFollow>().height = 3f;}
	}
	public void ChangeCameraOnDrive(){
		if(Cameras.transform.parent.tag  == "Maincar"){
			Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0,0,0);
			MainCam.transform.GetComponent<SmoothFollow>().target = lastactivecam.transform;
			MainCam.transform.GetComponent<SmoothFollow>().distance = lastdistance;
			MainCam.transform.GetComponent<SmoothFollow>().height = lastheight;
		}
	}
	public void ChangeCam(){
		cam ++;
		// Wraps after view 5, so the order runs 1, 2, 3, 4, 5, 1.
		if(cam >5){
			cam = 1;
		}

		if(cam == 1){
			if(Cameras.transform.parent.tag  == "Maincar"){
				// Resets the 180-degree rotation that view 5 or a reverse may have left on the
				// follow point.
				Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0,0,0);
				MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
				MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
				MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
				}
		}
		else if(cam == 2){
			if(Cameras.transform.parent.tag  == "Maincar"){
				MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(1).transform;
				MainCam.transform.GetComponent<SmoothFollow>().distance = 1.9f;
				MainCam.transform.GetComponent<SmoothFollow>().height = 0.5f;
			}

		}
		else if(cam == 3){
			if(Cameras.transform.parent.tag  == "Maincar"){
				MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(2).transform;
				MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
				MainCam.transform.GetComponent<SmoothFollow>().height = 2f;
			}
		}
		else if(cam == 4){
			if(Cameras.transform.parent.tag  == "Maincar"){
				MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(3).transform;
				MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
				MainCam.transform.GetComponent<SmoothFollow>().height = 2f;
			}
		}
		else if(cam == 5){

			if(Cameras.transform.parent.tag  == "Maincar"){
				// Same rear view as ChangeCameraOnReverse, but the current settings are not saved.
				Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0,180f,0);
				MainCam.transform.GetComponent<SmoothFollow>().target = Cameras.transform.GetChild(0).transform;
				MainCam.transform.GetComponent<SmoothFollow>().distance = 6.0f;
				MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
			}
		}
	}
}
