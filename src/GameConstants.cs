/*
 * Holds process-wide static settings and flags that any script reads or changes directly. They
 * keep their values across scene loads, and only the fields Reset touches are cleared during play.
 */
using UnityEngine;

public static class GameConstants
{
	public static string EMAIL_SUBJECT="Airport Cargo Driver Simulator"; //your email subject
	public static string PACKAGE_NAME="com.example.airport.cargo.staff"; //your package name e.g what is written in your bundle identifier
	public static string EMAIL_VERSION="1.0.1"; //version number
	public static string EMAIL_ID="support@examplepublisher.example"; //your email id
	
	public static string MORE_APPS_URL="market://search?q=pub:Example+Publisher";
	public static string GameName=string.Empty;

	public static string  remove_Ads_Preference_Tag = "showAds";
	public static string  string_Tag_For_InApp_Remove_Ads_Preference = "kick.bcsim.removeads";


	public static bool isFirstRun=true;
	public static bool isFirstTime=true;
	public static bool isAdsEnabled=true;
	public static bool isTimeUp=false;
	
	public static int gamePlayCount=1;
	
	public static int vehicleSelected=1;
	
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static bool timeUp=false;
	public static bool isGameOver=false;
	public static int ss=20;
	public static bool isGamePaused=false;
	public static bool isMissionFailed=false;
	public static int levelNo = 1;
	public static int totalCoins=0;
	public static int levelUnlockedNo=10;
	public static int totalLevels=15;
	public static int mm=0;
	public static int totalCash=0;
	public static bool isCrashed=false;
	public static bool purchasingWeapon=false;

	public static bool isShowingObjective=false;

	/// <summary>
	/// True only when the PlayerPrefs ints "removeads" and "unlocked" both equal 1; absent keys
	/// read as 0, so a fresh install gives false.
	/// </summary>
	public static bool isRestoreButtonDisabled( )
	{
		if(PlayerPrefs.GetInt("removeads") == 1&&PlayerPrefs.GetInt("unlocked")==1)
			return true;
		else 
			return false;
	}
	public static void DisableAds ( )
	{
		// Saves the stored flag to disk, then clears isAdsEnabled so the running session reflects
		// it without a restart.
		PlayerPrefs.SetInt(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference, 1);
		PlayerPrefs.Save();
		GameConstants.isAdsEnabled=false;
	}

	/// <summary>
	/// Clears per-run state only; totalCash, levelNo and the other fields keep their values.
	/// </summary>
	public static void Reset()
	{
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins = 0;
	}
}
