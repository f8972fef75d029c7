// Stand-ins for the outside services (not the services themselves): GoogleAnalyticsV4 records and logs what it
// is asked to send; MoPubAds shows no ad and logs what it is asked; the GoogleMobileAds namespaces hold
// nothing the scripts use (a namespace only crosses assemblies with a type in it).
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static List<string> sent = new List<string>();

	// The session lasts across scene loads.
	public void StartSession() { DontDestroyOnLoad(gameObject); Record("session"); }
	public void LogScreen(string title) { Record("screen " + title); }
	public void LogEvent(string category, string action, string label, long value) { Record("event " + category + " " + action + " " + label + " " + value); }

	static void Record(string hit)
	{
		sent.Add(hit);
		Debug.Log("GoogleAnalyticsV4: " + hit);
	}
}

public enum MoPubAdPosition { BOTTOM_CENTER }

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-start";
	public const string _interstitialOnExit = "interstitial-exit";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public const string _interstitialOnPause = "interstitial-pause";
	public const string _interstitialOnPauseReturn = "interstitial-pause-return";
	public const string _locMainMenuScene = "MainMenuScene";
	public const string _locGameExit = "GameExit";
	public const string _locSelectionScene = "SelectionScene";
	public const string _locGameOver = "GameOver";
	public const string _locGamePauseRestart = "GamePauseRestart";
	public const string _locGamePauseReturn = "GamePauseReturn";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position); }
	public static void loadAd(string adUnitId, string location) { Debug.Log("MoPubAds.loadAd " + adUnitId + " " + location); }
	public static void showAd(string adUnitId, string location) { Debug.Log("MoPubAds.showAd " + adUnitId + " " + location); }
	public static void hideBanner(bool hide) { Debug.Log("MoPubAds.hideBanner " + hide); }
}

namespace GoogleMobileAds { class Namespace { } }
namespace GoogleMobileAds.Api { class Namespace { } }
