// Stand-in for the MoPub ad and consent service: it shows no ad and no dialog; every call is
// written to the log and kept in MoPubAds.Calls for the host and tests.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static List<string> Calls = new List<string>();

	internal static void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("MoPub " + call);
	}

	public static void loadAd(string adUnitId) { Record("loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Record("showAd " + adUnitId); }
	public static void initBanner(string adUnitId, MoPubBase.AdPosition position) { Record("initBanner " + adUnitId + " " + position); }
	public static void showBanner(string adUnitId) { Record("showBanner " + adUnitId); }
}

public class MoPubBase
{
	public enum AdPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

	public static class Consent
	{
		public enum Status { Unknown, Denied, DoNotTrack, PotentialWhitelist, Consented }
	}
}

public class MoPubAndroid : MoPubBase
{
	public static bool? IsGdprApplicable;

	public static void LoadConsentDialog() { MoPubAds.Record("LoadConsentDialog"); }
	public static void ShowConsentDialog() { MoPubAds.Record("ShowConsentDialog"); }
}
