/*
 * Runs the main menu. Awake sets up the bottom banner, preloads the start and exit interstitials
 * and starts analytics. Start shows the banner and, unless Constants.gamePause is true, shows the
 * start interstitial. On Android, Start also gets a Java exit-dialog instance and keeps it in
 * exitClassObject, which Update uses when Escape is released. Each button handler plays the click
 * sound, then loads scene 1 or opens the feedback or more-apps link.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	public SoundManager sound1;

	void Awake()
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.BOTTOM_CENTER);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId,MoPubAds._locMainMenuScene);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit,MoPubAds._locGameExit);
		AGameUtils.initAnalytics ();
	}

	// Use this for initialization
	void Start () {
		MoPubAds.hideBanner(false);
		if(Constants.gamePause==false)
			MoPubAds.showAd(MoPubAds._interstitialOnStartId,MoPubAds._locMainMenuScene);

		if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			//Manual code for Back Button on phone
			if (Application.platform == RuntimePlatform.Android) {
				// exitClassObject is set only in Start on Android, so this call relies on the same
				// platform check passing here.
				exitClassObject.Call ("ShowExitDialog");
				MoPubAds.showAd (MoPubAds._interstitialOnExit,MoPubAds._locGameExit);
			}
		}

	
	}


	public void PlayBtnClicked()
	{
		GameObject.Find ("Game play Sound").GetComponent<SoundManager> ().playClickSound ();
		 Application.LoadLevel (1);

	}

	public void RateBtnClicked()
	{
		GameObject.Find ("Game play Sound").GetComponent<SoundManager> ().playClickSound ();
		AGameUtils.SendFeedbackMail();
	}

	public void MorefunBtnClicked()
	{
		GameObject.Find ("Game play Sound").GetComponent<SoundManager> ().playClickSound ();
		AGameUtils.moreAppsLink ();
	}

}
