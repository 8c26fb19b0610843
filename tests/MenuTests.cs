/*
 * Xunit tests that load the example's scene with MenuScene.Load, drive it with MenuScene's taps,
 * swipes, back key and waits, and then assert on the handler's page, GlobalVariables, PlayerPrefs,
 * object visibility and captured console lines. The constructor wipes PlayerPrefs and sends
 * Console.Out to a StringWriter, which Dispose puts back, so Printed reads only what the current
 * test wrote. Wait times are game-clock seconds run as 1/30 s frames, not real time. EngineLoop,
 * MenuScene and AudioListener hold static state, and Load resets only part of it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test loads the example's menu scene on fresh PlayerPrefs and drives it as the example does.
public class MenuTests : IDisposable
{
	/// <summary>
	/// Captures every console line, including the stubs' printouts of shown objects, sounds and
	/// loaded levels.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public MenuTests()
	{
		// Empties the PlayerPrefs.txt file in the working directory before any Load reads it.
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	/// <summary>
	/// Puts the console back even after a failed assertion.
	/// </summary>
	public void Dispose() => Console.SetOut(console);

	// A later entry unless intro: the menu is up and touch on once it has waited.
	static MenuPageHandler Open(bool intro = false)
	{
		if(!intro)
			PlayerPrefs.SetInt("ISFromLoadingPage", 1);
		MenuPageHandler menu = MenuScene.Load();
		// Twelve seconds covers the intro: the first test finds the menu still hidden at 8 s and
		// shown by 12 s.
		MenuScene.Wait(intro ? 12 : 2);
		return menu;
	}

	static void Tap(string name, float wait)
	{
		MenuScene.Tap(name);
		// A wait of 0 leaves only the tap's own two frames.
		MenuScene.Wait(wait);
	}

	/// <summary>
	/// Uses activeInHierarchy, so a button under a hidden parent, such as the daily bonus popup,
	/// counts as hidden.
	/// </summary>
	static bool Shown(string name) => MenuScene.Buttons[name].activeInHierarchy;
	static GameObject Object(MenuPageHandler menu, string field) => (GameObject)MenuScene.Get(menu, field);
	/// <summary>
	/// Searches everything written since the test began, including output from earlier loads in the
	/// same test.
	/// </summary>
	bool Printed(string text) => output.ToString().Contains(text);

	[Fact]
	public void FirstLaunchIntroEndsWithTheMenuShownAndTouchOn()
	{
		// Load alone, before any frame, already seeds the prefs checked next, because Awake runs
		// inside Load.
		MenuPageHandler menu = MenuScene.Load();
		Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
		Assert.Equal(100, PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable));
		MenuScene.Wait(8);
		Assert.False(Shown("Play"));
		Assert.False(GlobalVariables.mb_TouchEnabled);
		MenuScene.Wait(4);
		Assert.True(Shown("Play"));
		Assert.True(GlobalVariables.mb_TouchEnabled);
		Assert.Equal(menu._CameraFinalPos.transform.position, menu._CameraMenu.transform.position);
		Assert.Equal(menu._TractorFinalPos.transform.position, menu._TRactorMenu.transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("GameEntryCount"));
		Assert.Equal(GlobalVariables._sNoAdsString, menu._NoAdsCost.text);
		var sprites = (SpriteRenderer[])MenuScene.Get(menu, "_SpritesToChangeOpacity");
		// Level 1 is unlocked and drawn at full alpha; level 2 is drawn at half.
		Assert.Equal(1f, sprites[0].color.a);
		Assert.Equal(0.5f, sprites[1].color.a);
		Assert.True(Printed("AdsManager stand-in: reached Menu"));
	}

	[Fact]
	public void LaterEntryPlacesCameraAndTractorAtOnce()
	{
		PlayerPrefs.SetInt("ISFromLoadingPage", 1);
		MenuPageHandler menu = MenuScene.Load();
		// Checked before any frame runs: a later entry places both during Load, and GameEntryCount
		// stays 0.
		Assert.Equal(menu._CameraFinalPos.transform.position, menu._CameraMenu.transform.position);
		Assert.Equal(menu._TractorFinalPos.transform.position, menu._TRactorMenu.transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("GameEntryCount"));
	}

	[Fact]
	public void BoughtUnlocksHideTheirButtonsAtStart()
	{
		PlayerPrefs.SetInt(GlobalVariables.sUnlockAllVehicles, 1);
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
		PlayerPrefs.SetString("NoAds", "true");
		MenuPageHandler menu = Open();
		Assert.False(Object(menu, "_unlockAllVehiclesButton").activeSelf);
		Assert.False(Object(menu, "_UnloackAllLevelsButton_LevleSelect").activeSelf);
		Assert.False(Object(menu, "_UnloackAllLevelsButton_shop").activeSelf);
		Assert.False(MenuScene.Buttons["RemoveAds"].GetComponent<GUITexture>().enabled);
		Assert.False(Object(menu, "_RemoveAdsStore").activeSelf);
	}

	[Fact]
	public void TapReachesTheButtonUnderIt()
	{
		MenuPageHandler menu = Open();
		// A tap with no wait already changes the page within its two frames.
		Tap("Settings", 0);
		Assert.Equal(ePAGESELECTED.Settings, menu.mSelectedPage);
	}

	[Fact]
	public void DragAndTapWhileTouchIsOffRunNothing()
	{
		MenuPageHandler menu = MenuScene.Load();
		// At 8.5 s the buttons show but touch is still off, so the tap changes nothing, even after
		// 3 more seconds.
		MenuScene.Wait(8.5f);
		Assert.True(Shown("Settings"));
		Tap("Settings", 3);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Vector3 onTheButton = MenuScene.ScreenPoint("Settings");
		// This touch starts 20 px left of the button, under SwipeControl's 50 px, and ends on it;
		// no click sound is printed either.
		MenuScene.Touch(TouchPhase.Began, onTheButton - new Vector3(20, 0, 0));
		MenuScene.Touch(TouchPhase.Ended, onTheButton);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.False(Printed("sound"));
	}

	[Fact]
	public void PlayShowsTheModePageAndBackReturns()
	{
		MenuPageHandler menu = Open();
		// 4.5 s after the tap the mode page shows but touch is still off; by 5 s it is on.
		Tap("Play", 4.5f);
		Assert.True(Object(menu, "_gMode").activeSelf);
		Assert.True(Shown("FreeMode"));
		Assert.False(Shown("Play"));
		Assert.False(GlobalVariables.mb_TouchEnabled);
		MenuScene.Wait(0.5f);
		Assert.True(GlobalVariables.mb_TouchEnabled);
		Tap("Back", 6);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.True(Shown("Play"));
		Assert.True(GlobalVariables.mb_TouchEnabled);
	}

	[Fact]
	public void FreeModeFadesAndLoadsTheVehicleSelection()
	{
		Open();
		Tap("Play", 6);
		Tap("FreeMode", 1.5f);
		Assert.Equal(eGAMEPLAY_MODE.FREEMODE, GlobalVariables.mGameMode);
		Assert.Equal("VehicleSelectionPage", GlobalVariables.sSceneToBeLoaded);
		Assert.True(Printed("camera fades to 0.85"));
		Assert.True(Printed("Application.LoadLevel LoadingScene"));
	}

	static MenuPageHandler OpenLevels()
	{
		MenuPageHandler menu = Open();
		Tap("Play", 6);
		Tap("Level", 7);
		return menu;
	}

	[Fact]
	public void AnUnlockedLevelIsPickedFromItsPage()
	{
		// Five levels are unlocked; one step right, from carousel value 0 to 1, picks level 2.
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 5);
		OpenLevels();
		Tap("RButton2", 0.2f);
		Tap("LevelCollider", 1.5f);
		Assert.Equal(eGAMEPLAY_MODE.LEVEL, GlobalVariables.mGameMode);
		Assert.Equal(2, GlobalVariables.iCurrentLevel);
		Assert.True(Printed("Application.LoadLevel LoadingScene"));
	}

	[Fact]
	public void ALockedLevelIsRefused()
	{
		// Fresh prefs unlock only level 1, so picking level 2 loads nothing and touch comes back
		// on.
		OpenLevels();
		Tap("RButton2", 0.2f);
		Tap("LevelCollider", 1.5f);
		Assert.False(Printed("Application.LoadLevel"));
		Assert.True(GlobalVariables.mb_TouchEnabled);
	}

	[Fact]
	public void TheCarouselPagesByEdgeTapAndSwipeWithinItsRange()
	{
		MenuPageHandler menu = OpenLevels();
		var swipe = (SwipeControl)MenuScene.Get(menu, "_sSwipeControl");
		// Traced values: LButton1 at 0 stays 0, a right swipe also stays 0, a left swipe gives 1,
		// RButton2 gives 2 and LButton1 gives 1 again; at maxValue a left swipe stays at the
		// maximum.
		Tap("LButton1", 0.2f);
		MenuScene.Swipe(false);
		Assert.Equal(0, swipe.currentValue);
		MenuScene.Swipe(true);
		Tap("RButton2", 0.2f);
		Assert.Equal(2, swipe.currentValue);
		Tap("LButton1", 0.2f);
		Assert.Equal(1, swipe.currentValue);
		Assert.Equal(ePAGESELECTED.Level, menu.mSelectedPage);
		swipe.currentValue = swipe.maxValue;
		MenuScene.Swipe(true);
		Assert.Equal(swipe.maxValue, swipe.currentValue);
		Tap("Back", 8);
		Assert.Equal(ePAGESELECTED.Mode, menu.mSelectedPage);
		Assert.True(Shown("FreeMode"));
	}

	[Fact]
	public void SettingsSoundIsRememberedAndBackReturns()
	{
		MenuPageHandler menu = Open();
		Tap("Settings", 6);
		Assert.True(Object(menu, "_gSettings").activeSelf);
		Tap("Sound", 0);
		Tap("PrivacyPolicy", 0);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Printed("Application.OpenURL https://privacy.example/privacypolicy.html"));
		// A second Open rebuilds the scene but keeps the prefs, so MuteSound.Start applies the
		// saved mute again and the Settings click plays at volume 0.
		Open();
		Assert.Equal(0f, AudioListener.volume);
		Tap("Settings", 6);
		Tap("Sound", 0);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Printed("sound ButtonClick played at volume 0"));
	}

	[Fact]
	public void CreditsShowAndHideThroughTheShader()
	{
		MenuPageHandler menu = Open();
		// The material object the reflection loop gave the handler, read directly.
		var shader = (Material)MenuScene.Get(menu, "_progressBarShader");
		Tap("Settings", 6);
		Tap("CreditsButton", 0.25f);
		Assert.False(GlobalVariables.mb_TouchEnabled);
		// 0.25 s in, the value is partway; 0.4 s later it is 0 and touch is back on. Positions are
		// compared to 3 decimal places.
		Assert.InRange(shader.GetFloat("_ProgressRev"), 0.1f, 0.9f);
		MenuScene.Wait(0.4f);
		Assert.Equal(0f, shader.GetFloat("_ProgressRev"));
		Assert.Equal(0.655f, MenuScene.Buttons["CreditsButton"].transform.position.z, 3);
		Assert.True(GlobalVariables.mb_TouchEnabled);
		Tap("CreditsButton", 0.7f);
		// The second tap takes it back to 1; the third tap and Back leave it there, with the
		// button at its other depth.
		Assert.Equal(1f, shader.GetFloat("_ProgressRev"));
		Tap("CreditsButton", 0.7f);
		Tap("Back", 6);
		Assert.Equal(1f, shader.GetFloat("_ProgressRev"));
		Assert.Equal(-1.926f, MenuScene.Buttons["CreditsButton"].transform.position.z, 3);
		Assert.True(Shown("Play"));
	}

	[Fact]
	public void StoreShowsTheStorePageAndShareReachesFacebook()
	{
		MenuPageHandler menu = Open();
		// Store and Share both act within their tap frames, so no wait is needed.
		Tap("Store", 0);
		Tap("Share", 0);
		Assert.True(Object(menu, "_StorePage").activeSelf);
		Assert.True(Printed("FacebookHandler stand-in: Share"));
	}

	[Fact]
	public void BackKeyOpensTheExitPopUpWhereExitQuits()
	{
		MenuPageHandler menu = Open();
		// 0.6 s lets the exit popup finish coming in; Exit calls Application.Quit, which sets
		// EngineLoop.quit.
		MenuScene.Back();
		MenuScene.Wait(0.6f);
		Assert.Equal(ePAGESELECTED.Exit, menu.mSelectedPage);
		Assert.False(Shown("Play"));
		Tap("Exit", 0);
		Assert.True(EngineLoop.quit);
	}

	[Fact]
	public void PlayOnAndBackCloseTheExitPopUp()
	{
		MenuPageHandler menu = Open();
		MenuScene.Back();
		MenuScene.Wait(0.6f);
		// PlayOn closes the popup; after that, the back key opens it and then closes it.
		Tap("PlayOn", 0.6f);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.True(Shown("Play"));
		Assert.False(Shown("PlayOn"));
		MenuScene.Back();
		MenuScene.Wait(0.6f);
		Assert.Equal(ePAGESELECTED.Exit, menu.mSelectedPage);
		MenuScene.Back();
		MenuScene.Wait(0.6f);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
	}

	[Fact]
	public void BackKeyOnAPageGoesBack()
	{
		MenuPageHandler menu = Open();
		Tap("Settings", 6);
		// Within 5 s the back key returns from Settings to the menu.
		MenuScene.Back();
		MenuScene.Wait(5);
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.True(Shown("Play"));
	}

	[Theory]
	[InlineData(2, 0, true)]
	[InlineData(0, 0, false)]
	[InlineData(2, 1, false)]
	public void RatePopUpShowsOnEveryThirdOrFifthEntryUntilRated(int entryCount, int rated, bool shows)
	{
		// An intro entry raises GameEntryCount by one, as the first test shows going from 0 to 1,
		// so a stored 2 makes this the third entry; 0 makes it the first, and RateGame 1 keeps the
		// popup away.
		PlayerPrefs.SetInt("GameEntryCount", entryCount);
		PlayerPrefs.SetInt("RateGame", rated);
		MenuPageHandler menu = Open(true);
		Assert.Equal(shows, Shown("Yes"));
		Assert.Equal(!shows, Shown("Play"));
		Assert.Equal(shows ? ePAGESELECTED.Rate : ePAGESELECTED.Menu, menu.mSelectedPage);
	}

	[Theory]
	[InlineData("Yes", 1, 0)]
	[InlineData("Later", 0, 1)]
	public void RateAnswersSetTheirPrefsAndBringTheMenuBack(string answer, int rateGame, int callRateAfterExit)
	{
		// Yes saves RateGame 1 and Later saves CallRateAfterExit 1; either answer brings the menu
		// back with the popup hidden.
		PlayerPrefs.SetInt("GameEntryCount", 2);
		MenuPageHandler menu = Open(true);
		Tap(answer, 0);
		Assert.Equal(rateGame, PlayerPrefs.GetInt("RateGame"));
		Assert.Equal(callRateAfterExit, PlayerPrefs.GetInt("CallRateAfterExit"));
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.False(Shown("Yes"));
		Assert.True(Shown("Play"));
	}

	[Theory]
	[InlineData(-1, 3, 1000)]
	[InlineData(-1, 7, 250)]
	[InlineData(-2, 3, 250)]
	public void ClaimPaysTheStreakDayAndHidesTheButton(int lastBonusDay, int dayCount, int paid)
	{
		// The last bonus day is stored as yyyy-MM-dd relative to today: yesterday with count 3
		// pays 1000, with count 7 pays 250, and two days back pays 250, on top of the seeded 100
		// coins.
		PlayerPrefs.SetString(GlobalVariables._dailyBonusDate, DateTime.Today.AddDays(lastBonusDay).ToString("yyyy-MM-dd"));
		PlayerPrefs.SetInt(GlobalVariables._dailyBonusDaysCount, dayCount);
		MenuPageHandler menu = Open();
		Assert.True(MenuScene.Buttons["DailyBonus"].GetComponent<GUITexture>().enabled);
		Tap("DailyBonus", 0.6f);
		Assert.Equal(ePAGESELECTED.DailyBonus, menu.mSelectedPage);
		Tap("Claim", 0.6f);
		Assert.Equal(100 + paid, PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable));
		Assert.False(MenuScene.Buttons["DailyBonus"].GetComponent<GUITexture>().enabled);
		Assert.False(Shown("Claim"));
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		// Reopening checks that the claim was saved: the button stays off.
		Open();
		Assert.False(MenuScene.Buttons["DailyBonus"].GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void CloseLeavesTheDailyBonusUnpaid()
	{
		// Close dismisses the popup without paying and leaves the button on.
		MenuPageHandler menu = Open();
		Tap("DailyBonus", 0.6f);
		Tap("Close", 0.6f);
		Assert.Equal(100, PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable));
		Assert.False(Shown("Close"));
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.True(MenuScene.Buttons["DailyBonus"].GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void AchievementsUnlockOnceAtTheirLevelCounts()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 5);
		// With 5 levels unlocked, only the five-level achievement unlocks.
		Open();
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement_Unlock_5Levels"));
		Assert.Equal(0, PlayerPrefs.GetInt("Achievement_Unlock_AllLevels"));
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
		Open();
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement_Unlock_AllLevels"));
		// Splitting on the log line gives 2 parts only if it appears once, so the second Open did
		// not unlock it again.
		Assert.Equal(2, output.ToString().Split("Achievement unlocked: Unlock_5Levels").Length);
	}

	[Fact]
	public void OtherButtonsOnlyClickAndLog()
	{
		// LeaderBoard and MoreGames only log; the page and the coins stay as they were.
		MenuPageHandler menu = Open();
		Tap("LeaderBoard", 0);
		Tap("MoreGames", 0);
		Assert.True(Printed("Move to Leaderboard --"));
		Assert.True(Printed("MoreGames -- "));
		Assert.Equal(ePAGESELECTED.Menu, menu.mSelectedPage);
		Assert.Equal(100, PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable));
	}
}
