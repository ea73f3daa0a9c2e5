// Stand-in for the MoPub ad SDK: prints what it would load, show or hide, and shows nothing.
// _RemoveAdPrefs is the saved key that GameConstants.DisableAds writes.
using UnityEngine;

public enum MoPubAdPosition { BOTTOM_LEFT }

public static class MoPubAds
{
	public const string _RemoveAdPrefs = "removeads";
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitialOnStart";
	public const string _interstitialOnGpEndId = "interstitialOnGpEnd";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds: initBanner " + adUnitId + " " + position); }
	public static void loadAd(string adUnitId) { Debug.Log("MoPubAds: loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("MoPubAds: showAd " + adUnitId); }
	public static void showBanner() { Debug.Log("MoPubAds: showBanner"); }
	public static void hideBanner() { Debug.Log("MoPubAds: hideBanner"); }
}
