/*
 * Handles the rate-us dialog's two buttons. Both hide the dialog and load scene 0, and ILikeIt
 * first opens the rating link through AGameUtils.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {



	public GameObject rateusdialoge;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}



	public static string PACKAGE_NAME;

	public static void rateUsLink()
	{
		AGameUtils.rateUsLink ();

	}


	public void ILikeIt()
	{
		rateusdialoge.SetActive (false);
		rateUsLink ();
		Application.LoadLevel (0);

		UnityEngine.MonoBehaviour.print ( "i like it ");
	}
	
	public void Dismise()
	{
		rateusdialoge.SetActive (false);
		Application.LoadLevel (0);
		UnityEngine.MonoBehaviour.print ( "Dismmise");
	}

}
