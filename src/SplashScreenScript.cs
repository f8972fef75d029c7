/*
 * Waits 1.5 seconds after Start through Invoke, then replaceScene loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;


public class SplashScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Invoke ("replaceScene", 1.5f);
	}

	private void replaceScene() {
		
		Debug.Log("in replace sceneeee..........");
		Application.LoadLevel (3);
	}
	
	
}
