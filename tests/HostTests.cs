/*
 * Runs the host's real scenes end to end: the main menu's first load, both ways into a level, and
 * a scripted play-through fed line by line to Program.Run, with saved progress checked in
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class HostTests : Scene
{
	[Fact]
	public void MainMenuComesUpFromTheHostsSceneList()
	{
		Open("MainMenu");

		// MainMenu is build index 0, and the first start seeds 100 currency.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(100, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.True(Get<AudioSource>("MainMenu").isPlaying);
		Assert.NotNull(Find("Next"));
	}

	[Fact]
	public void BothLevelEntriesReachTheGameplaySceneOfTheChosenLevel()
	{
		Open("MainMenu");
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		Open("ModeAndLevelSelection");
		Get<ModeAndLevelSelection>("ModeAndLevelSelection").TaskSelected(2);
		Get<ModeAndLevelSelection>("ModeAndLevelSelection").Play();
		Host.Run(0.1f);
		Assert.Equal("Scene1", Host.SceneName);
		// Level 1's kill target is 3, and level 3's is 4.
		Assert.Equal("0 / 3", Get<UnityEngine.UI.Text>("KillCounter").text);

		Constants.Level = 3;
		Open("ObjectiveScene");
		Get<ShowObjectives>("ShowObjectives").Play();
		Host.Run(0.1f);
		Assert.Equal("Scene3", Host.SceneName);
		Assert.Equal("0 / 4", Get<UnityEngine.UI.Text>("KillCounter").text);
	}

	[Fact]
	public void AimFindsTheHeadAfterTheViewHasTurned()
	{
		Open("MainMenu");
		// Each line is a menu or controller call, a wait in seconds, or an aim at a named target.
		// One shot at the ground, one at the head and one at the body clear level 1, unlocking
		// level 2 and raising currency from 100 to 430.
		foreach (string line in new[] { "MainMenu.Next", "GunSelection.selectGun", "ModeAndLevelSelection.TaskSelected 1", "ModeAndLevelSelection.Play", "wait 7",
			"aim Ground", "PlayerController.Fire", "wait 0.3", "aim Head", "PlayerController.Fire", "wait 0.3", "aim Body", "PlayerController.Fire", "wait 4" })
			Program.Run(line);

		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(430, PlayerPrefs.GetInt(Constants.totalCurrency));
	}
}
