using UnityEngine;

/// <summary>
/// Holds the level's vehicles as its children, index 0 to 9, and switches which one is driven.
/// </summary>
public class SelectVehicle : MonoBehaviour {

	public GameController controller;

	/// <summary>
	/// The current "Maincar" is untagged and hidden; vehicle n is shown and GameController tags it
	/// "Maincar" and moves the camera to it.
	/// </summary>
	public void SeLectVehicle(int n){
		GameObject current = GameObject.FindGameObjectWithTag("Maincar");
		if(current){
			current.tag = "Untagged";
			current.SetActive(false);
		}
		GameObject next = transform.GetChild(n).gameObject;
		next.SetActive(true);
		controller.SetControllers(next);
		Constants.Activevehcilenum = n;
	}
}
