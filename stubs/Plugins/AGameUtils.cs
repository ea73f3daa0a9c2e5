// Stand-in for the phone helper plug-in: opens the store and mail links through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	public static void rateUsLink() { Application.OpenURL("market://details?id=game"); }
	public static void moreAppsLink() { Application.OpenURL("market://search?q=pub:publisher"); }
	public static void SendFeedbackMail() { Application.OpenURL("mailto:feedback@example.com"); }
}
