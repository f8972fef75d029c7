/*
 * Each frame picks the current vehicle, either the physics-driven car tagged Maincar or the object
 * tagged Trucks. Start resets the shared camNum and finds the sound manager by object name.
 */
using UnityEngine;

public class InternalCamScript : MonoBehaviour {


	public static int camNum = 1;
	public GameObject[] Cameras;
	public GameObject TargetVehicle;
	public GameObject intrnalCm,driverfrontcam,RightCam,leftCam;
	GameObject currentvehicle;
	public SoundManager sound1;
	
	// Use this for initialization
	void Start ()
	{
		camNum = 1;
		sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This searches by tag up to three times a frame. When no Maincar exists, or its Rigidbody
		// is kinematic, currentvehicle is null unless something is tagged Trucks.
		if(GameObject.FindGameObjectWithTag("Maincar")&&!GameObject.FindGameObjectWithTag("Maincar").GetComponent<Rigidbody>().isKinematic)
		{
			currentvehicle = GameObject.FindGameObjectWithTag("Maincar");
		}
		else
		{
			currentvehicle = GameObject.FindGameObjectWithTag("Trucks");
		}
	}
	public void IntercamEn()
	{

	}
}
