using UnityEngine;
using Xunit;

public class HostTests : Scene
{
	[Fact]
	public void MainMenuComesUpFromTheHostsSceneList()
	{
		Open("MainMenu");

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
		Assert.Equal("0 / 3", Get<UnityEngine.UI.Text>("KillCounter").text);

		Constants.Level = 3;
		Open("ObjectiveScene");
		Get<ShowObjectives>("ShowObjectives").Play();
		Host.Run(0.1f);
		Assert.Equal("Scene3", Host.SceneName);
		Assert.Equal("0 / 4", Get<UnityEngine.UI.Text>("KillCounter").text);
	}
}
