/*
 * Drives the main menu by clicks through Run and checks which panels exist, which buttons are left
 * non-interactable as the current choice, and what goes into PlayerPrefs. Locked levels and guns
 * are opened by writing UnlockLevel keys directly, and a second Game.Start inside a test returns
 * to a fresh menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// A selected tab, level or gun is the one whose button is not interactable, so false here
	/// means "currently chosen".
	/// </summary>
	static bool Interactable(string name) { return Find(name).GetComponent<Button>().interactable; }

	[Fact]
	public void PlayOpensLevelAndGunScreenWithLevel1AndGun1()
	{
		Run("click Play");
		Assert.True(Find("LevelGunPlayPanel").activeSelf);
		Assert.Null(Find("MainPlayPanel"));
		Assert.False(Interactable("L1"));
		Assert.False(Interactable("Levels"));
		// The defaults are gun 1 and level tab "Active1".
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		Assert.Equal("Active1", PlayerPrefs.GetString("LevelActive"));
	}

	[Fact]
	public void NavigationSwitchesPanelsAndTabsAndSettingAndBackShowAnAd()
	{
		// Setting and Back each print an ad.
		Assert.Contains("Interstitial ad shown", Run("click Setting"));
		Assert.NotNull(Find("SettingPanel"));
		Assert.NotNull(Find("Back"));
		Assert.Contains("Interstitial ad shown", Run("click Back"));
		Assert.NotNull(Find("MainPlayPanel"));

		Run("click Play", "click GunPanel");
		Assert.NotNull(Find("GunsPanel"));
		Assert.Null(Find("LevelButtons1"));
		Assert.False(Interactable("GunPanel"));
		Run("click Levels", "click Level2");
		Assert.NotNull(Find("LevelButtons2"));
		Assert.Null(Find("LevelButtons1"));
		Assert.False(Interactable("Level2"));
		Assert.Equal("Active2", PlayerPrefs.GetString("LevelActive"));
		Run("click Level1");
		Assert.NotNull(Find("LevelButtons1"));
		Assert.False(Interactable("Level1"));

		// Setting2 opens settings from the level and gun screen with no Back button, and switches
		// that screen's Image off behind it.
		Run("click Setting2");
		Assert.NotNull(Find("SettingPanel"));
		Assert.Null(Find("Back"));
		Assert.False(Find("LevelGunPlayPanel").GetComponent<Image>().enabled);
	}

	[Fact]
	public void VolumeSliderSetsMenuVolumeAndShowsIt()
	{
		// 0.44 is stored as given on the menu's AudioSource but shown with one decimal, as "0.4".
		Run("click Setting", "slide Volume 0.44");
		Assert.Equal(0.44f, Find("GamePlayManger").GetComponent<AudioSource>().volume);
		Assert.Equal("0.4", Find("VolumeText").GetComponent<Text>().text);
	}

	/// <summary>
	/// A locked level prints "can't be clicked" and leaves level 1 saved by Start. Once UnlockLevel
	/// n holds n, the click selects it and Start saves n.
	/// </summary>
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(9)]
	[InlineData(10)]
	public void LevelIsChosenOnlyOnceUnlocked(int level)
	{
		var menu = Find("GamePlayManger").GetComponent<GamePlayManger>();
		Run("click Play");
		Assert.Contains("can't be clicked", Run("click L" + level));
		// Calling SceneLevel1 directly must not select a locked level either.
		menu.SceneLevel1(level);
		Run("click Start");
		Assert.Equal(1, PlayerPrefs.GetInt("SceneLevel1"));

		Game.Start();
		PlayerPrefs.SetInt("UnlockLevel" + level, level);
		Run("click Play", "click L" + level);
		Assert.False(Interactable("L" + level));
		Assert.True(Interactable("L1"));
		Run("click Start");
		Assert.Equal(level, PlayerPrefs.GetInt("SceneLevel1"));
	}

	/// <summary>
	/// Each gun pairs with the level that unlocks it: gun 2 with level 3, gun 3 with 5 and gun 4
	/// with 8. While the gun is locked, clicking it leaves Gun at 1 and Gun1 selected.
	/// </summary>
	[Theory]
	[InlineData(2, 3)]
	[InlineData(3, 5)]
	[InlineData(4, 8)]
	public void GunIsTakenOnlyOnceItsLevelIsUnlocked(int gun, int level)
	{
		Run("click Play", "click GunPanel", "click Gun" + gun);
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		Assert.False(Interactable("Gun1"));

		PlayerPrefs.SetInt("UnlockLevel" + level, level);
		Run("click Gun" + gun);
		Assert.Equal(gun, PlayerPrefs.GetInt("Gun"));
		Assert.False(Interactable("Gun" + gun));
		Assert.True(Interactable("Gun1"));
	}

	[Fact]
	public void RateUsOpensTheStorePageAndExitQuits()
	{
		// Both actions are checked by the text they print.
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=", Run("click RateUs"));
		Assert.Contains("Application.Quit", Run("click Exit"));
	}

	[Fact]
	public void StartSavesLevelAndGunAndLoadsTheGameplayScene()
	{
		PlayerPrefs.SetInt("UnlockLevel2", 2);
		// Start saves the level as SceneLevel1 and the gun as SlectedGun. The output of show names
		// the loaded scene and its level label.
		string shown = Run("click Play", "click L2", "click Start", "show");
		Assert.Equal(2, PlayerPrefs.GetInt("SceneLevel1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SlectedGun"));
		Assert.Contains("Scene: GamePlay", shown);
		Assert.Contains("LevelNum: Level:2", shown);
	}
}
