/*
 * Exercises MainMenu and the level's GameController settings: ad and analytics calls on load,
 * first-run PlayerPrefs defaults, the exit popup, the sound toggle and the sensitivity slider.
 * Outside effects are read from what the host records: MoPubAds.Calls, GA_Wrapper.Events,
 * Host.OpenedURL, Host.Quit and Host.OneShots.
 */
using GameAnalyticsSDK.Wrapper;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	static MainMenu Menu { get { return Get<MainMenu>("MainMenu"); } }

	[Fact]
	public void MainMenuAsksForAdsSendsAnalyticsSeedsAndLeads()
	{
		Open("MainMenu");

		// On load, the menu loads the start interstitial, puts a banner at the top left, and shows
		// the banner and then the interstitial.
		Assert.Equal(new[] { "loadAd interstitialOnStart", "initBanner banner TopLeft", "showBanner banner", "showAd interstitialOnStart" }, MoPubAds.Calls);
		Assert.Contains(GA_Wrapper.Events, e => e.Length == 2 && (string)e[0] == "AddDesignEvent" && (string)e[1] == "Message");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Senstivity"));
		Assert.NotNull(Find("SoundOn"));
		Assert.Null(Find("SoundOff"));
		Assert.Null(Find("ExitPopup"));

		Menu.RateUs();
		Assert.Contains("play.google.com", Host.OpenedURL);
		Menu.MoreApps();
		Assert.StartsWith("market://", Host.OpenedURL);
		Menu.Next();
		Host.Frame(Step);
		Assert.Equal("GunSelection", Host.SceneName);
	}

	[Fact]
	public void ExitPopupBlocksTheOtherButtonsUntilNo()
	{
		Open("MainMenu");
		// Clears the log so only the calls made by Escape are counted.
		MoPubAds.Calls.Clear();
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.NotNull(Find("ExitPopup"));
		Assert.Equal(new[] { "showAd interstitialOnStart" }, MoPubAds.Calls);

		// While the exit popup is up, none of these act: no scene change, no URL and no settings
		// popup.
		Menu.Next();
		Menu.RateUs();
		Menu.MoreApps();
		Menu.SettingPressed();
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
		Assert.Null(Host.OpenedURL);
		Assert.Null(Find("SettingsPopup"));

		Menu.No();
		Assert.Null(Find("ExitPopup"));
		Menu.RateUs();
		Assert.NotNull(Host.OpenedURL);
		Menu.Yes();
		Assert.True(Host.Quit);
	}

	[Fact]
	public void SoundButtonsSaveTheSettingSwapAndSwitchMusic()
	{
		Open("MainMenu");
		// SoundOn is the muting button. It stores SoundEnabled 1, swaps in the SoundOff button and
		// stops the menu music.
		Menu.SoundOn();
		Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));
		Assert.NotNull(Find("SoundOff"));
		Assert.Null(Find("SoundOn"));
		Assert.False(Get<AudioSource>("MainMenu").isPlaying);

		Open("Scene1");
		GameController game = Get<GameController>("GameController");
		// The stored setting carries into Scene1, whose music starts silent. SoundOff and SoundOn
		// there act the same inverted way.
		Assert.False(Get<AudioSource>("GameController").isPlaying);
		game.SoundOff();
		Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
		Assert.True(Get<AudioSource>("GameController").isPlaying);
		game.SoundOn();
		Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));
		Assert.False(Get<AudioSource>("GameController").isPlaying);
	}

	[Fact]
	public void SoundOffSilencesButtonClicks()
	{
		Open("MainMenu");
		// Each click sound counts as one one-shot. Once muted, three presses add none.
		int clicks = Host.OneShots;
		Menu.RateUs();
		Assert.Equal(clicks + 1, Host.OneShots);
		Menu.SoundOn();
		clicks = Host.OneShots;
		Menu.RateUs();
		Menu.SettingPressed();
		Menu.CancelButtonPressed();
		Assert.Equal(clicks, Host.OneShots);
	}

	[Fact]
	public void SensitivitySetInTheMenuSurvivesIntoTheNextLevel()
	{
		Open("MainMenu");
		Menu.SettingPressed();
		Assert.NotNull(Find("SettingsPopup"));
		Assert.Equal(1f, Get<Slider>("SenstivitySlider").value);
		// The slider value is saved as Senstivity and copied to Constants.senstivity.
		Get<Slider>("SenstivitySlider").value = 0.7f;
		Menu.Senstivitychange();
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Senstivity"));
		Assert.Equal(0.7f, Constants.senstivity);
		Menu.CancelButtonPressed();
		Assert.Null(Find("SettingsPopup"));

		// Resetting the constant before opening Scene1 shows that the player's turn speed comes
		// from the saved value.
		Constants.senstivity = 1;
		Open("Scene1");
		Assert.Equal(0.7f, Get<SmoothRotationScript>("Player").speed);
	}

	[Fact]
	public void LevelSettingsStopTimeAndTheAimReadsTheNewValueNextFrame()
	{
		Open("MainMenu");
		Open("Scene1");
		GameController game = Get<GameController>("GameController");
		// Level settings freeze time until Cancel. The new sensitivity reaches the player's
		// SmoothRotationScript only after the next frame.
		game.SettingPressed();
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("SettingsPopup"));
		Get<Slider>("SenstivitySlider").value = 0.3f;
		game.Senstivitychange();
		game.CancelButtonPressed();
		Assert.Equal(1f, Time.timeScale);
		Host.Frame(Step);
		Assert.Equal(0.3f, Get<SmoothRotationScript>("Player").speed);
	}
}
