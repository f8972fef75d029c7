/*
 * Turns on-screen button presses into vehicle input and runs the pause, restart, menu and
 * next-level flow. Start binds to the car tagged "Maincar", its VehicleStandardInput and an
 * optional brake-light object, and SetControllers rebinds all three when the player takes another
 * car. Drive buttons write forward, reverse, handbrake and steer values straight into that input
 * component. Scene buttons set Time.timeScale back to 1 before loading, since the end and pause
 * panels leave it at 0. The crash panel's cross button hands off to GameCompleteScript.LevelFail.
 */
using UnityEngine;
using EVP;
using UnityStandardAssets.Utility;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameController : MonoBehaviour {

	public GameObject pausedialog;
	public GameObject rateusdialoge;
	public VehicleStandardInput CarInput;
	public GameObject crasheddialoge;
	public GameObject vehicle;
	public GameObject rewindbtns;
	public SmoothFollow smooth;
	private int gearno = 1;
	private Transform[] wheelspos = new Transform[4];
	public SoundManager sound1;
	public Text text;
	public GameObject ObjectiveDialoge;
	public GameObject horn;
	/// <summary>
	/// This is the first child of the car's "Componets" child, or null when the car has none; the
	/// brake handlers check for null.
	/// </summary>
	private GameObject backlights;
	public GameCompleteScript gamecond;
	public GameObject controllers;
	public GameObject generalcontrolls;
	public CameraController vehiclecams;
	GameObject selectedvehicle;

	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locGamePauseReturn);
		MoPubAds.loadAd(MoPubAds._interstitialOnPause, MoPubAds._locGamePauseRestart);
	}
	// Use this for initialization
	void Start () {
		vehicle = GameObject.FindGameObjectWithTag("Maincar");
		CarInput = (VehicleStandardInput)vehicle.GetComponent("VehicleStandardInput");
		if(vehicle.transform.FindChild("Componets"))
		{
			backlights = vehicle.transform.FindChild("Componets").transform.GetChild(0).gameObject;
		}
		sound1 = (SoundManager)GameObject.Find("SoundManager").GetComponent("SoundManager");
	}
	public void SetControllers(GameObject obj)
	{
		// Retagging lets code that searches for "Maincar" find the new car; this method does not
		// retag the previous car.
		obj.tag = "Maincar";
		vehicle = obj;
		if(obj.transform.FindChild("Componets"))
		{
			backlights = obj.transform.FindChild("Componets").transform.GetChild(0).gameObject;
		}
		CarInput = (VehicleStandardInput)obj.GetComponent("VehicleStandardInput");
		vehiclecams.SetDefaultCamPos(obj);
	}
	public void OpenDoor()
	{
		vehicle.GetComponent<checkparking>().OpenDoor(vehicle.transform.FindChild("PlayerPos").gameObject);
	}
	// Update is called once per frame

	private void Update ()
	{
	}

	public void GearForward()
	{

		sound1.playClickSound();
	}

	public void GearNeutral()
	{
		sound1.playClickSound();
	}

	public void GearBack()
	{
		sound1.playClickSound();
	}
	

	public void ApplyBreak()
	{
		// Zeroing both drive inputs means a brake press also cancels a held accelerate or reverse
		// until that button is pressed again.
		CarInput.reverseInput = 0.0f;
		CarInput.forwardInput = 0.0f;
		CarInput.handbrakeInput = 1.0f;
		if(backlights!=null)
		{
			backlights.SetActive(true);
		}
	}
	public void RemoveBreak()
	{
		if(backlights!=null)
		{
			backlights.SetActive(false);
		}
		CarInput.handbrakeInput = 0.0f;
	}
	public void ReverseStart()
	{
		// Forward is cleared so reverse never runs with forward also at 1.
		CarInput.forwardInput = 0.0f;
		CarInput.reverseInput = 1.0f;
		vehiclecams.ChangeCameraOnReverse();
	}
	public void ReverseStop()
	{
		CarInput.reverseInput = 0.0f;
		vehiclecams.ChangeCameraOnDrive();
	}

	public void AccelerationStart()
	{
		CarInput.forwardInput = 1.0f;
	}
	public void AccelerationStop()
	{
		CarInput.forwardInput = 0.0f;
	}

	public void leftSteer()
	{

		// These buttons set steerval to -1, 0 or 1, and Steerup centres it on release.
		CarInput.steerval = -1f;
	}

	public void Steerup()
	{
		CarInput.steerval = 0f;
	}

	public void rightSteer()
	{
	   CarInput.steerval = 1f;
	}

	public void Headlights()
	{

	}

	public void pausebtnClicked()
	{
		
		// Pauses are counted up to 2; MainMenubtnClicked shows the rate dialog at 2 and resets the
		// count to 0.
		if(Constants.rateuscounter<2)
		{
			Constants.rateuscounter =Constants.rateuscounter+1;
		}
		Constants.gamePause = true;
		generalcontrolls.SetActive(false);
		pausedialog.SetActive(true);
		sound1.playClickSound();
		Time.timeScale = 0;
	}
	public void ResumebtnClicked()
	{
		Constants.gamePause = false;
		generalcontrolls.SetActive(true);
		pausedialog.SetActive(false);
		sound1.playClickSound();
		Time.timeScale = 1;
	}
	public void PauseRestartbtnClicked()
	{
		
		// Time.timeScale is global and survives a scene load, so it is reset to 1 before the
		// reload.
		Time.timeScale = 1;
		MoPubAds.showAd (MoPubAds._interstitialOnPause, MoPubAds._locGamePauseRestart);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		sound1.playClickSound();
	}
	public void RestartbtnClicked()
	{
		sound1.playClickSound();
		Time.timeScale = 1;
		// LevelComp raises LevelNo by one. When the stored value differs from
		// LevelManager.levelnumber it is stepped back one before the same scene reloads; for
		// example, stored 4 with levelnumber 3 becomes 3.
		if(((PlayerPrefs.GetInt("LevelNo")>=1 ) && LevelManager.levelnumber!=PlayerPrefs.GetInt("LevelNo")))
		{
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt ("LevelNo")-1);
		}
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void MainMenubtnClicked()
	{
		sound1.playClickSound();
		MoPubAds.showAd (MoPubAds._interstitialOnPauseReturn, MoPubAds._locGamePauseReturn);
			
		// With the count at 2, the rate dialog replaces the menu load, and no scene loads in that
		// branch.
		if(Constants.rateuscounter == 2)
		{
			rateusdialoge.SetActive(true);
			Time.timeScale = 1;
			Constants.rateuscounter =0;
		}
	    else
		{
			
			Time.timeScale = 1;
			SceneManager.LoadScene (0);
		}
	}
	public void NextLevelBtnClicked()
	{
		sound1.playClickSound();
		Time.timeScale = 1;
		// Loads the scene one below the current build index; after level 10 is completed LevelNo
		// is 11, so nothing loads.
		if(PlayerPrefs.GetInt("LevelNo")<=10)
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
		}
	}

	public void hornclicked()
	{
		sound1.hornSound();
	}

	public void crossbtn()
	{
		crasheddialoge.SetActive(false);
		gamecond.LevelFail();
	}
	public void StartRewindBtnClick()
	{
		// Child 1 of the rewind panel is switched on each time along with the panel, while the
		// driving controls are hidden.
		rewindbtns.transform.GetChild(1).gameObject.SetActive(true);
		crasheddialoge.SetActive(false);
		rewindbtns.SetActive(true);
		controllers.SetActive(false);
	}

	public void taphere()
	{
		Time.timeScale = 1;
		ObjectiveDialoge.SetActive(false);
	}
}
