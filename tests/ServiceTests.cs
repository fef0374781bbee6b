/*
 * Covers app-level services: the pause message and the reload on return, the first-run flag, and
 * the consent flow that either loads and shows the ad SDK's consent dialog or opens the privacy
 * page. It also covers how the analytics helper maps onto SDK events, and the screen scaling and
 * back-key helpers. Calls are checked through the recorded logs MoPubAds.Calls and
 * GA_Wrapper.Events, which the base class clears before each test.
 */
using GameAnalyticsSDK;
using GameAnalyticsSDK.Wrapper;
using UnityEngine;
using Xunit;

public class ServiceTests : Scene
{
	[Fact]
	public void AppPauseShowsAMessageAndComingBackReloadsSceneOne()
	{
		Open("MainMenu");
		// While the app is away, a "Game paused" label is drawn. Coming back with IsShown false
		// removes it and keeps the current scene.
		Program.Run("away");
		Program.Run("show");
		Assert.Equal(new[] { "Game paused" }, Host.Labels);
		Program.Run("back");
		Program.Run("show");
		Assert.Empty(Host.Labels);
		Assert.Equal("MainMenu", Host.SceneName);

		// With IsShown set, returning from the background reloads build index 1 instead.
		AppPaused.IsShown = true;
		Program.Run("away");
		Program.Run("back");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheFirstRunClearsIsShownOnceAndRecordsIt()
	{
		// The first AppPaused clears IsShown and stores FirstTime = 1. A second one finds that key
		// and leaves the flag alone.
		AppPaused.IsShown = true;
		Make("AppPaused").AddComponent<AppPaused>();
		Host.Frame(Step);
		Assert.False(AppPaused.IsShown);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		AppPaused.IsShown = true;
		Make("AppPaused").AddComponent<AppPaused>();
		Host.Frame(Step);
		Assert.True(AppPaused.IsShown);
	}

	static ConsentAvailability Consent(bool? gdpr)
	{
		MoPubAndroid.IsGdprApplicable = gdpr;
		Open("MainMenu");
		// The call log is cleared after the main menu opens, so each test sees only the calls made
		// by the privacy button.
		MoPubAds.Calls.Clear();
		return Get<ConsentAvailability>("ConsentAvailability");
	}

	[Fact]
	public void WhereGdprAppliesTheConsentDialogLoadsAndShowsTwoSecondsLater()
	{
		ConsentAvailability consent = Consent(true);
		Assert.NotNull(Find("Privacy"));
		consent.PrivacyStatusChange();
		Assert.Equal(new[] { "LoadConsentDialog" }, MoPubAds.Calls);
		// The show call follows the load by two seconds: it is absent at 1.9 s and present at 2.1
		// s.
		Host.Run(1.9f);
		Assert.Single(MoPubAds.Calls);
		Host.Run(0.2f);
		Assert.Equal("ShowConsentDialog", MoPubAds.Calls[1]);
		Assert.Null(Host.OpenedURL);
	}

	[Fact]
	public void UnknownOrNoGdprSendsTheUserToThePrivacyPage()
	{
		// Both null (unknown) and false skip the SDK entirely and open the privacy page instead.
		foreach (bool? gdpr in new bool?[] { null, false })
		{
			ConsentAvailability consent = Consent(gdpr);
			consent.PrivacyStatusChange();
			Host.Run(3);
			Assert.Empty(MoPubAds.Calls);
			Assert.Equal("https://example.com/privacy", Host.OpenedURL);
		}
	}

	[Fact]
	public void AnalyticsCallsReachTheServiceThroughTheSdk()
	{
		// Each helper call becomes one SDK event. Screens and events join their parts with colons.
		// Gameplay events pass the level both as a string and as the score. A missing item id is
		// sent as an empty string, and currency amounts become floats.
		Analytics.LogScreen("Shop");
		Analytics.LogEvent("Shop", "Buy", 5);
		Analytics.GamePlayStart(3);
		Analytics.GamePlayComplete(3);
		Analytics.GamePlayFail(4);
		Analytics.AddVirtualCurrency("Coins", 300, "Reward");
		Analytics.RemoveVirtualCurrency("Coins", 1500, "Guns", "ShotGun");
		Assert.Equal(new[]
		{
			new object[] { "AddDesignEvent", "LogScreen:Shop" },
			new object[] { "AddDesignEvent", "Shop:Buy:5" },
			new object[] { "AddProgressionEventWithScore", GAProgressionStatus.Start, "GamePlay", "level", "3", 3 },
			new object[] { "AddProgressionEventWithScore", GAProgressionStatus.Complete, "GamePlay", "level", "3", 3 },
			new object[] { "AddProgressionEventWithScore", GAProgressionStatus.Fail, "GamePlay", "level", "4", 4 },
			new object[] { "AddResourceEvent", GAResourceFlowType.Source, "Coins", 300f, "Reward", "" },
			new object[] { "AddResourceEvent", GAResourceFlowType.Sink, "Coins", 1500f, "Guns", "ShotGun" },
		}, GA_Wrapper.Events);
	}

	[Fact]
	public void ProgressionAndDesignEventsGoOutWithOrWithoutAValue()
	{
		// A string third part sends a plain progression event with no score. An int sends the
		// score variant with the later parts null. Design events carry their value as a float.
		GameAnalyticsSDK.Events.GA_Progression.NewEvent(GAProgressionStatus.Start, "GamePlay", "level");
		GameAnalyticsSDK.Events.GA_Progression.NewEvent(GAProgressionStatus.Start, "GamePlay", 0);
		GameAnalyticsSDK.Events.GA_Design.NewEvent("Tap", 0);
		Assert.Equal(new[]
		{
			new object[] { "AddProgressionEvent", GAProgressionStatus.Start, "GamePlay", "level", null },
			new object[] { "AddProgressionEventWithScore", GAProgressionStatus.Start, "GamePlay", null, null, 0 },
			new object[] { "AddDesignEvent", "Tap", 0f },
		}, GA_Wrapper.Events);
	}

	[Fact]
	public void ScreenHelpersScaleTheLayoutAndSeeTheBackKey()
	{
		// At 1920 x 1080, x scales by 2.4 (400 becomes 960) and y by 2.25 (240 becomes 540).
		// isBackKeyPressed is true only in the frame Escape goes down.
		Host.Screen(1920, 1080);
		Assert.Equal(960, Utils.getX(400));
		Assert.Equal(540, Utils.getY(240));
		var utils = new Utils();
		Host.KeyDown(KeyCode.Escape);
		Assert.True(utils.isBackKeyPressed());
		Host.Frame(Step);
		Assert.False(utils.isBackKeyPressed());
	}
}
