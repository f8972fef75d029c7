/*
 * Static helpers that log the main-menu view to analytics and open mail, store and more-apps
 * addresses built from GameConstants.
 */
using UnityEngine;

/// <summary>
/// Store, mail and analytics links shared by the menus.
/// </summary>
public static class AGameUtils
{
	public static void initAnalytics()
	{
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MainMenu);
	}

	public static void SendFeedbackMail()
	{
		// Subject and version are percent-encoded so spaces stay valid inside the mailto address.
		Application.OpenURL("mailto:" + GameConstants.EMAIL_ID + "?subject=" + System.Uri.EscapeDataString(GameConstants.EMAIL_SUBJECT + " " + GameConstants.EMAIL_VERSION));
	}

	public static void moreAppsLink()
	{
		Application.OpenURL(GameConstants.MORE_APPS_URL);
	}

	public static void rateUsLink()
	{
		Application.OpenURL("market://details?id=" + GameConstants.PACKAGE_NAME);
	}
}
