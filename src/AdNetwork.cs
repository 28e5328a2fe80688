/*
 * Targets of the main menu's FeedBack and MoreApps buttons. SendFeedbackMail opens a mail to
 * feedbackMail through a mailto: URL, and moreAppsLink opens storeLink. Both addresses are
 * placeholders, to be replaced with the real ones.
 */
using UnityEngine;

public class AdNetwork {
	public static string feedbackMail = "feedback@example.com";
	public static string storeLink = "market://details?id=com.example.game";

	public static void SendFeedbackMail()
	{
		Application.OpenURL ("mailto:" + feedbackMail);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL (storeLink);
	}
}
