/*
 * Checks the first-launch defaults that GamePreferancesLoad writes. One test starts with no saved
 * values and expects currency, gun prices, ownership flags, every gun stat and the unlock counters
 * to be stored after one frame. The other saves one key from some groups first and expects those
 * groups to be left unwritten.
 */
using UnityEngine;
using Xunit;

public class PreferencesTests : Scene
{
	[Fact]
	public void FirstLaunchSavesTheStartingValues()
	{
		Make("Preferences").AddComponent<GamePreferancesLoad>();
		Host.Frame(Step);

		Assert.Equal(100, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.Equal(1500, PlayerPrefs.GetInt(Constants.shotGunPrice));
		Assert.Equal(5000, PlayerPrefs.GetInt(Constants.ump45Price));
		Assert.Equal(2500, PlayerPrefs.GetInt(Constants.ak47Price));
		Assert.Equal(4000, PlayerPrefs.GetInt(Constants.m4a1Price));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.pistol));
		foreach (string gun in new[] { Constants.shotgun, Constants.ump45, Constants.ak47, Constants.m4a1 })
			Assert.True(PlayerPrefs.HasKey(gun) && PlayerPrefs.GetInt(gun) == 0);
		// Stat keys are built by joining strings, so the spelling "Stablity" and the mixed-case
		// gun names must match the keys the loader writes. The message argument names the failing
		// key.
		foreach (string gun in new[] { "pistol", "shotGun", "ak47", "m4A1", "ump" })
			foreach (string stat in new[] { "ATK", "Reloading", "Stablity", "Accuracy", "Clip" })
				Assert.True(PlayerPrefs.GetFloat(gun + stat) > 0, gun + stat);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat(Constants.m4A1Reloading));
		Assert.Equal(1, PlayerPrefs.GetInt("modesUnlockedNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void AGroupAlreadySavedIsNotWrittenAgain()
	{
		// Seeding one key from a group is enough to keep that whole group from being written, as
		// the asserts on shotGunPrice, pistolATK and LevelsUnlocked show.
		PlayerPrefs.SetInt(Constants.totalCurrency, 7);
		PlayerPrefs.SetFloat(Constants.umpATK, 0.9f);
		PlayerPrefs.SetInt("modesUnlockedNumber", 2);
		Make("Preferences").AddComponent<GamePreferancesLoad>();
		Host.Frame(Step);

		Assert.Equal(7, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.False(PlayerPrefs.HasKey(Constants.shotGunPrice));
		Assert.False(PlayerPrefs.HasKey(Constants.pistolATK));
		Assert.False(PlayerPrefs.HasKey("LevelsUnlocked"));
		// The pistol ownership flag is still written, so it does not depend on the currency key
		// being absent.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.pistol));
	}
}
