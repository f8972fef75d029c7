using UnityEngine;

/// <summary>
/// On each car: lets the on-foot player in through the car's door.
/// </summary>
public class checkparking : MonoBehaviour {

	public Animation door;
	public GameObject player;
	public GameObject charactercontrols;
	public GameObject carcontrols;

	/// <summary>
	/// seat is the car's "PlayerPos"; the player waits there hidden while the car is driven.
	/// </summary>
	public void OpenDoor(GameObject seat){
		door.Play();
		player.transform.position = seat.transform.position;
		player.SetActive(false);
		charactercontrols.SetActive(false);
		carcontrols.SetActive(true);
	}
}
