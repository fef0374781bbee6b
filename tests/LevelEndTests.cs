/*
 * Checks how the gameplay scene's GameController ends, pauses and resumes a level: the delays
 * before the complete and fail dialogs, time scale, music, ad calls logged in MoPubAds.Calls, and
 * rewards and unlocks saved to PlayerPrefs. The HUD's minimap, timer, counters and damage flash
 * are covered too. Play opens the main menu first so its saved defaults exist, sets the level and
 * unlock count, and opens that level's scene. It clears the ad log so each test sees only calls
 * made during play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : Scene
{
	/// <summary>
	/// Looked up on each use, because Retry, Next and Open load a fresh scene with its own
	/// GameController.
	/// </summary>
	static GameController Game { get { return Get<GameController>("GameController"); } }

	static void Play(int level, int unlocked = 1)
	{
		Open("MainMenu");
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		PlayerPrefs.SetString("gun", "Pistol");
		Constants.Level = level;
		Open("Scene" + level);
		MoPubAds.Calls.Clear();
	}

	/// <summary>
	/// Routes the named scene button through ButtonPressed, as a click would.
	/// </summary>
	static void Press(string button) { Game.ButtonPressed(Get<Button>(button)); }

	[Fact]
	public void LevelCompleteShowsTheDialogUnlocksAndPays()
	{
		Play(1);
		Constants.headShotsCounter = 2;
		// The UI hides at once, but the dialog waits three seconds: absent at 2.9 s, present at
		// 3.1 s. Then time stops and the complete sound replaces the music.
		Game.LevelComplete();
		Assert.Null(Find("UI"));
		Assert.True(Constants.gamecomplete);
		Host.Run(2.9f);
		Assert.Null(Find("LevelCompleteBg"));
		Host.Run(0.2f);
		Assert.NotNull(Find("LevelCompleteBg"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Get<AudioSource>("LevelCompleteSound").isPlaying);
		Assert.False(Get<AudioSource>("GameController").isPlaying);
		Assert.Null(Find("Player Controls"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("modesUnlockedNumber"));
		// The expected 460 is the starting 100, plus 300 for the level, plus 60 for the two head
		// shots.
		Assert.Equal(100 + 300 + 60, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.Equal(new[] { "showAd interstitialOnGpEnd", "showBanner banner" }, MoPubAds.Calls);
		// Escape must not open the pause dialog on top of the complete dialog.
		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Null(Find("PauseBg"));

		// Retry reloads the same level and restores time scale 1. Next goes to level selection,
		// and Home to the main menu.
		Game.Retry();
		Host.Frame(Step);
		Assert.Equal("Scene1", Host.SceneName);
		Assert.Equal(1f, Time.timeScale);
		Game.Next();
		Host.Frame(Step);
		Assert.Equal("ModeAndLevelSelection", Host.SceneName);
		Open("Scene1");
		Game.Home();
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
	}

	[Fact]
	public void OnlyTheHighestLevelUnlocksTheNextAndLevelTenAddsAMode()
	{
		// Finishing level 1 with three levels unlocked leaves the count at 3 but still pays 300.
		// Finishing level 10 as the highest unlocks 11 and a second mode.
		Play(1, 3);
		Game.LevelComplete();
		Host.Run(3.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(400, PlayerPrefs.GetInt(Constants.totalCurrency));

		Play(10, 10);
		Game.LevelComplete();
		Host.Run(3.1f);
		Assert.Equal(11, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(2, PlayerPrefs.GetInt("modesUnlockedNumber"));
		Game.Next();
		Host.Frame(Step);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheRewardCountsHeadShots()
	{
		// Level 4 with four head shots adds 420 to the starting 100.
		Play(4);
		Constants.headShotsCounter = 4;
		Game.LevelComplete();
		Host.Run(3.1f);
		Assert.Equal(100 + 420, PlayerPrefs.GetInt(Constants.totalCurrency));
	}

	[Fact]
	public void FailingShowsTheFailDialogAndGivesNothing()
	{
		Play(1);
		// Failure shows its dialog after two seconds rather than three, with the same ad calls and
		// no unlock or payment.
		Game.GameFail();
		Assert.Null(Find("UI"));
		Assert.True(Constants.gameover);
		Host.Run(1.9f);
		Assert.Null(Find("LevelFailBg"));
		Host.Run(0.2f);
		Assert.NotNull(Find("LevelFailBg"));
		Assert.Null(Find("Player Controls"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "showAd interstitialOnGpEnd", "showBanner banner" }, MoPubAds.Calls);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(100, PlayerPrefs.GetInt(Constants.totalCurrency));

		Play(1);
		// Sent directly with 1 s, gameOver hides the UI and shows the dialog by 1.1 s, but leaves
		// the player controls in place.
		Host.Send(Game, "gameOver", 1f);
		Assert.Null(Find("UI"));
		Host.Run(1.1f);
		Assert.NotNull(Find("LevelFailBg"));
		Assert.NotNull(Find("Player Controls"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseAndResume()
	{
		Play(1);
		// Pausing hides the UI, HUD camera and minimap, stops time and the music, and plays the
		// pause sound. Resuming reverses each of these.
		Press("PauseButton");
		Assert.NotNull(Find("PauseBg"));
		Assert.Null(Find("UI"));
		Assert.Null(Find("HudCamera"));
		Assert.Null(Find("MiniMapCam"));
		Assert.True(Constants.gamepause);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<AudioSource>("GameController").isPlaying);
		Assert.True(Get<AudioSource>("PauseSound").isPlaying);

		Press("ResumButton");
		Assert.Null(Find("PauseBg"));
		Assert.NotNull(Find("UI"));
		Assert.NotNull(Find("MiniMapCam"));
		Assert.False(Constants.gamepause);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<AudioSource>("GameController").isPlaying);
		Assert.False(Get<AudioSource>("PauseSound").isPlaying);

		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.NotNull(Find("PauseBg"));
		Assert.Equal(0f, Time.timeScale);
		// Retry from pause reloads Scene1 with one interstitial call.
		Press("RetryButtonPause");
		Host.Frame(Step);
		Assert.Equal("Scene1", Host.SceneName);
		Assert.Equal(new[] { "showAd interstitialOnGpEnd" }, MoPubAds.Calls);
		// Lets the reloaded scene run a frame before its buttons are pressed.
		Host.Frame(Step);
		Press("PauseButton");
		Press("HomeButtonPause");
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
	}

	[Fact]
	public void PauseFreezesTheTimerAndTheWaitBeforeTheDialogs()
	{
		Play(1);
		Host.Run(1);
		Press("PauseButton");
		// Constants.Timing does not change during five seconds of pause.
		float left = Constants.Timing;
		Host.Run(5);
		Assert.Equal(left, Constants.Timing);
		Press("ResumButton");

		// Pause also holds the three-second wait after LevelComplete. With 1 s before the pause
		// and 10 s paused, the dialog appears within 2.1 s of resuming, since 1 + 2.1 > 3.
		Game.LevelComplete();
		Host.Run(1);
		Host.KeyDown(KeyCode.Escape);
		Host.Run(10);
		Assert.Null(Find("LevelCompleteBg"));
		Press("ResumButton");
		Host.Run(2.1f);
		Assert.NotNull(Find("LevelCompleteBg"));
	}

	[Fact]
	public void MinimapZoomsAndComesBackAndItsMarkerFollowsThePlayer()
	{
		Play(1);
		Camera map = Get<Camera>("MiniMapCam");
		Rect rect = map.rect;
		// Zoom sets exact rect, size and z values. Zooming back restores the original rect and z =
		// 0, and the subway pair uses its own size and z.
		Game.MiniMapPressed();
		Assert.NotNull(Find("MiniMapPressedAgain"));
		Assert.Equal(3.41f, map.rect.width);
		Assert.Equal(230.8186f, map.orthographicSize);
		Assert.Equal(231, map.transform.position.z);
		Game.MiniMapPressedAgain();
		Assert.Null(Find("MiniMapPressedAgain"));
		Assert.Equal(rect.width, map.rect.width);
		Assert.Equal(0, map.transform.position.z);
		Game.MiniMapPressedSubway();
		Assert.Equal(53.74638f, map.orthographicSize);
		Assert.Equal(211, map.transform.position.z);
		Game.MiniMapPressedAgainSubway();
		Assert.Equal(rect.height, map.rect.height);
		Assert.Equal(54.20901f, map.orthographicSize);

		// The minimap marker copies the player's position on the next frame.
		Find("Player").transform.position = new Vector3(4, 1, 9);
		Host.Frame(Step);
		Assert.Equal(new Vector3(4, 1, 9).ToString(), Find("PlayerMarker").transform.position.ToString());
	}

	[Fact]
	public void TimerCountsDownAsMinutesAndSecondsAndFailsTheLevelOnce()
	{
		Play(1);
		// 125.7 s shows as 02:05, with the fraction dropped. Six seconds later, 119.7 s shows as
		// 01:59.
		Constants.Timing = 125.7f;
		Host.Frame(Step);
		Assert.Equal("02:05", Get<Text>("Timer").text);
		Host.Run(6);
		Assert.Equal("01:59", Get<Text>("Timer").text);

		// Running out fails the level and asks for the interstitial exactly once, even across ten
		// seconds of frames.
		Constants.Timing = 0.6f;
		Host.Run(10);
		Assert.NotNull(Find("LevelFailBg"));
		Assert.Equal(1, MoPubAds.Calls.Count(c => c == "showAd interstitialOnGpEnd"));
	}

	[Fact]
	public void CountersShowKillsAndHeadShotsAgainstTheTargets()
	{
		Play(4);
		// Level 4 targets six kills and six head shots. The texts refresh on the next frame from
		// Constants.enemyCounter and headShotsCounter.
		Assert.Equal("0 / 6", Get<Text>("KillCounter").text);
		Constants.enemyCounter = 2;
		Constants.headShotsCounter = 1;
		Host.Frame(Step);
		Assert.Equal("2 / 6", Get<Text>("KillCounter").text);
		Assert.Equal("1 / 6", Get<Text>("HeadShotCounter").text);
	}

	[Fact]
	public void DamageFlashesFadesAndTheLastPointFailsTheLevel()
	{
		Play(1);
		PlayerHealth health = Get<PlayerHealth>("PlayerHealth");
		// One hit sets the slider to 9 and the damage image to a red flash with alpha 0.784, which
		// fades within two seconds.
		health.TakeDamage();
		Host.Frame(Step);
		Assert.Equal(9f, Get<Slider>("HealthSlider").value);
		Assert.Equal("RGBA(1.000, 0.004, 0.004, 0.784)", Get<Image>("DamageImage").color.ToString());
		Host.Run(2);
		Assert.True(Get<Image>("DamageImage").color.a < 1);
		// Eight more hits leave one point. Only the tenth sets gameover, and the fail dialog
		// follows within 2.1 s.
		for (int i = 0; i < 8; i++) health.TakeDamage();
		Assert.False(Constants.gameover);
		health.TakeDamage();
		Assert.Equal(0f, health.healthSlider.value);
		Assert.True(Constants.gameover);
		Host.Run(2.1f);
		Assert.NotNull(Find("LevelFailBg"));
	}
}
