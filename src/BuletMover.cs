using UnityEngine;

public class BuletMover : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Moves 2 units along local forward per frame, so speed depends on frame rate.
		transform.Translate(Vector3.forward*2);

	}
}
