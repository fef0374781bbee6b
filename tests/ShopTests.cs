/*
 * Walks the gun shop reached from the main menu: the browsing order and what each gun shows, stat
 * sliders filling over frames, buying against saved currency, refusal when short of it, and the
 * chosen gun carried into a level. OpenShop gives two frames after Next so the shop scene loads
 * and starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
	static GunSelection Shop { get { return Get<GunSelection>("GunSelection"); } }

	static void OpenShop()
	{
		Open("MainMenu");
		Get<MainMenu>("MainMenu").Next();
		Host.Frame(Step);
		Host.Frame(Step);
	}

	[Fact]
	public void BrowsingShowsEachGunWithItsStatsAndPrice()
	{
		OpenShop();
		Assert.Equal("Pistol", Get<Text>("GunName").text);
		Assert.NotNull(Find("SelectButton"));
		Assert.Null(Find("BuyButton"));
		Assert.False(Get<Button>("LeftArrow").enabled);

		// The order runs Pistol, Shotgun, AK47, and two more presses reach UMP-45, the last gun.
		// Browsing saves the shown gun as "gun", and the model and price follow it. After 0.2 s
		// the sliders have reached the AK47's values.
		Shop.RightPressed();
		Shop.RightPressed();
		Host.Run(0.2f);
		Assert.Equal("AK47", Get<Text>("GunName").text);
		Assert.Equal("AK47", PlayerPrefs.GetString("gun"));
		Assert.Null(Find("PistolModel"));
		Assert.NotNull(Find("AK47Model"));
		Assert.NotNull(Find("BuyButton"));
		Assert.Equal("2500", Get<Text>("PriceText").text);
		Assert.Equal(0.5f, Get<Slider>("Stability").value, 3);
		Assert.Equal(0.3f, Get<Slider>("Clip").value, 3);

		Shop.RightPressed();
		Shop.RightPressed();
		Host.Frame(Step);
		Assert.Equal("UMP-45", Get<Text>("GunName").text);
		Assert.False(Get<Button>("RightArrow").enabled);
		Assert.True(Get<Button>("LeftArrow").enabled);

		// The currency label re-reads the saved value every frame.
		PlayerPrefs.SetInt(Constants.totalCurrency, 321);
		Host.Frame(Step);
		Assert.Equal("321", Get<Text>("CurrencyText").text);
	}

	[Fact]
	public void SlidersFillATenthAFrame()
	{
		OpenShop();
		// Sliders restart at 0 on each gun and gain 0.1 a frame, so they read 0.2 two frames
		// later.
		Shop.RightPressed();
		Host.Frame(Step);
		Assert.Equal(0f, Get<Slider>("Accuracy").value);
		Host.Frame(Step);
		Host.Frame(Step);
		Assert.Equal(0.2f, Get<Slider>("Accuracy").value, 3);
	}

	[Fact]
	public void BuyingTakesThePriceAndTheGunStaysBought()
	{
		OpenShop();
		PlayerPrefs.SetInt(Constants.totalCurrency, 2000);
		Shop.RightPressed();
		Host.Frame(Step);
		// Buying the 1500 shotgun with 2000 leaves 500 and sets its owned flag. Buy gives way to
		// Select, which survives leaving and returning, and a second BuyGun charges nothing.
		Shop.BuyGun();
		Assert.Equal(500, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.shotgun));
		Assert.Null(Find("BuyButton"));
		Assert.NotNull(Find("SelectButton"));

		Shop.back();
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
		Get<MainMenu>("MainMenu").Next();
		Host.Frame(Step);
		Host.Frame(Step);
		Shop.RightPressed();
		Host.Frame(Step);
		Assert.Equal("Shotgun", Get<Text>("GunName").text);
		Assert.Null(Find("BuyButton"));
		Shop.BuyGun();
		Assert.Equal(500, PlayerPrefs.GetInt(Constants.totalCurrency));
	}

	[Fact]
	public void PurchaseIsRefusedWithTooLittleCurrencyAndThePistolHasNothingToBuy()
	{
		OpenShop();
		// With the starting 100, buying does nothing for the pistol and is refused for the
		// shotgun, leaving the Buy button in place.
		Shop.BuyGun();
		Assert.Equal(100, PlayerPrefs.GetInt(Constants.totalCurrency));
		Shop.RightPressed();
		Host.Frame(Step);
		Shop.BuyGun();
		Assert.Equal(100, PlayerPrefs.GetInt(Constants.totalCurrency));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.shotgun));
		Assert.NotNull(Find("BuyButton"));

		Host.KeyDown(KeyCode.Escape);
		Host.Frame(Step);
		Assert.Equal("MainMenu", Host.SceneName);
	}

	[Fact]
	public void TheChosenGunArmsThePlayerInTheLevel()
	{
		OpenShop();
		PlayerPrefs.SetInt(Constants.totalCurrency, 3000);
		Shop.RightPressed();
		Shop.RightPressed();
		Host.Frame(Step);
		// 3000 buys the AK47 for 2500. Select then goes through task selection into the level,
		// where the magazine lasts between 8.5 and 10 s of held fire before the reload prompt
		// shows.
		Shop.BuyGun();
		Shop.selectGun();
		Host.Frame(Step);
		Assert.Equal("ModeAndLevelSelection", Host.SceneName);
		Host.Frame(Step);
		Get<ModeAndLevelSelection>("ModeAndLevelSelection").Play();
		Host.Frame(Step);
		Host.Frame(Step);

		Assert.NotNull(Find("AK47"));
		Assert.Null(Find("Pistol"));
		PlayerController player = Get<PlayerController>("Player");
		player.firePressed();
		Host.Run(8.5f);
		Assert.Null(Find("ReloadingText"));
		Host.Run(1.5f);
		Assert.NotNull(Find("ReloadingText"));
	}
}
