/*
 * Checks the menu scenes (splash, main menu, colour picker and level selection) with the same Play
 * command helpers. Ad calls and store links are seen as log and url lines in the text that Run and
 * Load return, scene changes through Scene, and saved choices through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashPreloadsAnAdAndOpensTheMenu()
	{
		// Loading the splash logs an ad preload and ends in MainMenu.
		string said = Load("Splash");
		Assert.Contains("log LoadInterstitialAd", said);
		Assert.Equal("MainMenu", Scene());
	}

	[Fact]
	public void SoundSwitchFlipsSoundValueAndTheButtonsFollow()
	{
		Load("MainMenu");
		// With no SoundValue saved, the cross shows. Each OnSound toggles between 1 and 0 and
		// swaps the two buttons.
		Assert.True(On("SoundCross"));
		Assert.False(On("btnSound"));
		Run("click OnSound");
		Assert.Equal(1, Pref("SoundValue"));
		Assert.False(On("SoundCross"));
		Assert.True(On("btnSound"));
		Run("click OnSound");
		Assert.Equal(0, Pref("SoundValue"));
		Assert.True(On("SoundCross"));
		Assert.False(On("btnSound"));
	}

	[Fact]
	public void PlayShowsAnAdThenOpensTheColourPicker()
	{
		Load("MainMenu");
		Assert.Contains("log ShowInterstitialAd", Run("click OnPlay"));
		Assert.Equal("VehicleSelection", Scene());
	}

	[Fact]
	public void BackKeyAndExitButtonShowTheExitPanel_NoReturns_YesQuits()
	{
		Load("MainMenu");
		// Escape shows an ad and swaps the main panel for the exit panel. The exit button opens
		// the same panel, No returns, and Yes sets Player.quit.
		Assert.Contains("log Advertisement.Show", Run("key Escape"));
		Assert.True(On("exitPanel"));
		Assert.False(On("MainPanel"));
		Run("click OnExitNo");
		Assert.False(On("exitPanel"));
		Assert.True(On("MainPanel"));
		Run("click onExit");
		Assert.True(On("exitPanel"));
		Assert.False(Player.quit);
		Run("click OnExitYes");
		Assert.True(Player.quit);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStorePages()
	{
		Load("MainMenu");
		// Only the store URL prefixes are checked.
		Assert.Contains("url https://play.google.com/store/apps/details?id=", Run("click RateUs"));
		Assert.Contains("url https://play.google.com/store/apps/developer?id=", Run("click OnMore"));
	}

	[Fact]
	public void NextColourCyclesTheTruck_WrapsToRed_AndEachVisitStartsAtFour()
	{
		Load("VehicleSelection");
		// Entering stores Color 4, yet the clicks are expected to give 2, 3, 4, 5, then wrap to 1
		// and on to 2, with the truck texture following.
		Assert.Equal(4, Pref("Color"));
		string[] textures = { "yellowT", "SkyBlue", "Blue", "greenT", "RedT", "yellowT" };
		int[] colours = { 2, 3, 4, 5, 1, 2 };
		for (int click = 0; click < 6; click++)
		{
			Run("click OnNextColor");
			Assert.Equal(textures[click], Get<Renderer>("truck").material.mainTexture.name);
			Assert.Equal(colours[click], Pref("Color"));
		}
		Run("click OnNext");
		Assert.Equal("LevelSelection", Scene());
		// Coming back to the picker resets Color to 4.
		Run("click OnBackClick");
		Assert.Equal("VehicleSelection", Scene());
		Assert.Equal(4, Pref("Color"));
		Run("click OnBack");
		Assert.Equal("MainMenu", Scene());
	}

	[Fact]
	public void LevelSelectionHidesLocksUpToUnlockedLevels_AndOpensOnlyOpenLevels()
	{
		Load("LevelSelection");
		// Fresh prefs give 1 unlocked with lock2 shown. Clicking a locked level plays the button
		// sound, stays put and leaves levelNumber 0.
		Assert.Equal(1, Pref("unlockedLevels"));
		Assert.True(On("lock2"));
		Run("click two");
		Assert.Equal("LevelSelection", Scene());
		Assert.Equal(1, Get<AudioSource>("btnSound").played);
		Assert.Equal(0, Pref("levelNumber"));
		Run("click OnOne");
		Assert.Equal("Level1", Scene());
		Assert.Equal(1, Pref("levelNumber"));

		// Prefs are not cleared inside a test, so clicking the locked four leaves the earlier
		// levelNumber 1.
		PlayerPrefs.SetInt("unlockedLevels", 3);
		Load("LevelSelection");
		Assert.False(On("lock2"));
		Assert.False(On("lock3"));
		Assert.True(On("lock4"));
		Run("click four");
		Assert.Equal(1, Pref("levelNumber"));
		Run("click three");
		Assert.Equal("Level3", Scene());
		Assert.Equal(3, Pref("levelNumber"));
	}

	[Fact]
	public void LevelSelectionAfterTheLastLevelShowsNoLock()
	{
		// 11 unlocked hides every lock from 2 to 10.
		PlayerPrefs.SetInt("unlockedLevels", 11);
		Load("LevelSelection");
		for (int level = 2; level <= 10; level++) Assert.False(On("lock" + level));
	}

	[Fact]
	public void LevelSelectionBackMenuAndSoundButton()
	{
		Load("LevelSelection");
		Assert.False(On("btnSound"));
		// Changing SoundValue after load is picked up within 0.1 seconds.
		PlayerPrefs.SetInt("SoundValue", 1);
		Run("wait 0.1");
		Assert.True(On("btnSound"));
		Run("click OnBackClick");
		Assert.Equal("VehicleSelection", Scene());
		Load("LevelSelection");
		Run("click OnMenuClick");
		Assert.Equal("MainMenu", Scene());
	}
}
