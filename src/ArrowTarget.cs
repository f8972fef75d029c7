/*
 * Guides the player's car through the current level's parking points and ends the level when none
 * remain. levelmanager holds one child per level, chosen by the PlayerPrefs "LevelNo" value minus
 * one, so LevelNo must be at least 1. That child's own children are the parking points, and child
 * 0 is always the current target. While this object's parent is tagged "Maincar", Update keeps
 * child 0 active and turns this object to face it. SetParking advances the shared
 * Constants.parkingpointnumber, selects a vehicle and destroys the reached point.
 */
using UnityEngine;
using System.Collections;

public class ArrowTarget : MonoBehaviour {

	public GameObject parking;
	public GameObject levelmanager;
	public SelectVehicle vehicle;
	public GameCompleteScript gamecond;
	public CameraController camcontroller;
	public GameObject controls;

	/// <summary>
	/// Makes the level-over sequence start on one frame only, since the empty-level check stays
	/// true on every later frame.
	/// </summary>
	private bool done;
	// Use this for initialization
	void Start () {
		Debug.Log("child count : " + levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount);
	}


	/// <summary>
	/// Maps the level number and the parking count, already raised by SetParking, to a vehicle
	/// index for SeLectVehicle; a pair that is not listed selects nothing. For example, level 3
	/// with count 2 selects vehicle 2, and level 10 passes counts 1 to 9 straight through.
	/// </summary>
	void VehicleSelection(){
		if(PlayerPrefs.GetInt("LevelNo")==1){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(8);}
			else if (Constants.parkingpointnumber==2){Debug.Log("select vehicle");vehicle.SeLectVehicle(6);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==2){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(1);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==3){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(7);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(2);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==4){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(5);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==5){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(8);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(0);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==6){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(3);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(6);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==7){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(9);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(1);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==8){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(8);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(1);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==9){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(7);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(3);}
		}
		else if(PlayerPrefs.GetInt("LevelNo")==10){
			if(Constants.parkingpointnumber==1){vehicle.SeLectVehicle(1);}
			else if (Constants.parkingpointnumber==2){vehicle.SeLectVehicle(2);}
			else if (Constants.parkingpointnumber==3){vehicle.SeLectVehicle(3);}
			else if (Constants.parkingpointnumber==4){vehicle.SeLectVehicle(4);}
			else if (Constants.parkingpointnumber==5){vehicle.SeLectVehicle(5);}
			else if (Constants.parkingpointnumber==6){vehicle.SeLectVehicle(6);}
			else if (Constants.parkingpointnumber==7){vehicle.SeLectVehicle(7);}
			else if (Constants.parkingpointnumber==8){vehicle.SeLectVehicle(8);}
			else if (Constants.parkingpointnumber==9){vehicle.SeLectVehicle(9);}

		}

	}

	public void SetParking(){
		if(transform.parent.tag=="Maincar"){Constants.parkingpointnumber++;VehicleSelection();
			// Destroy takes effect at the end of the frame, so the next parking point becomes
			// child 0 from the following Update on.
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.childCount>0){Destroy(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject);}
		}
	}


	/// <summary>
	/// Waits six seconds after the level empties before reporting completion.
	/// </summary>
	IEnumerator gameover(){
		yield return new WaitForSeconds(6.0f);
		gamecond.LevelComp();
	}

	void Update () {
		if(transform.parent.tag=="Maincar"){
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount>0){
				// A later point may sit inactive until it becomes child 0; it is switched on here.
				if(!levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject.activeSelf){
					levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject.SetActive(true);
				}
			}
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount == 0 && !done){Debug.Log("Level Over");done=true;
					// Disables the player controls and starts the camera spinning before the
					// delayed completion call.
					camcontroller.RotateFreely();controls.SetActive(false);StartCoroutine(gameover());
			}
			else if (levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount >0){transform.LookAt(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).transform);}
		}
	}

}
