/*
 * Checks the menu scenes through Play: which scene each button loads, lock states in the level
 * grid and the level stepper, saved prefs, the remove-ads purchase, and what the game writes to
 * the console. Count matches a regex against the console text that Play.Start began capturing, so
 * counts cover only the current test. Locked treats a button's first child as its lock overlay and
 * calls the button locked while that child is active.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static int Count(string pattern)
	{
		return Regex.Matches(Play.log.ToString(), pattern).Count;
	}

	static bool Locked(string button)
	{
		return Play.Find(button).transform.GetChild(0).gameObject.activeSelf;
	}

	[Fact]
	public void PlayOnTheMainMenuLoadsLevelSelectionAtTheEndOfTheFrame()
	{
		Play.Start("MainScreen");
		// The scene change from the tap is still pending until Engine.Frame runs, while the menu
		// music has already started.
		Host.Tap("Play");
		Assert.True(Play.Get<AudioSource>("MainMenu").isPlaying);
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.True(mainMenu.fromMainMenu);
	}

	[Fact]
	public void MainMenuSetsUpOnceAndAnswersMoreBackNoAndYes()
	{
		Play.Start("MainScreen");
		// Loading MainScreen a second time must not set billing up again, yet the top banner is
		// requested on each load.
		Play.Load("MainScreen");
		Assert.Equal(1, Count("Billing: store set up"));
		Assert.Equal(2, Count("MoPub: banner at Top"));
		Assert.NotNull(GoogleAnalytics.instance);
		Play.Do("OnMore");
		Assert.Equal(1, Count("OpenURL: market://"));
		// escape opens the exit dialog; OnNo closes it and OnYes quits.
		Play.Do("escape");
		Assert.True(Play.Open("ExitDialog"));
		Play.Do("OnNo");
		Assert.False(Play.Open("ExitDialog"));
		Play.Do("OnYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilTheBillingAnswersPaid()
	{
		Play.Start("MainScreen");
		// Until billing answers paid, OnRemoveAds leaves Ads at 0 and the button shown.
		Play.Do("OnRemoveAds");
		Assert.Equal(0, PlayerPrefs.GetInt("Ads"));
		Assert.True(Play.Open("RemoveAdsButton"));

		Billing.AnswerPaidInTest(true);
		Play.Do("OnRemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
		// The Ads pref must reach the prefs file itself, as a tab-separated type, key and value
		// line.
		Assert.Contains("int\tAds\t1", File.ReadAllText(PlayerPrefs.path));
		Assert.False(Play.Open("RemoveAdsButton"));
		// With Ads at 1, going on to GamePlay logs no interstitial at all.
		Play.Do("Play", "OnPlay");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(0, Count("interstitial"));
	}

	[Fact]
	public void TemplateMenuButtonsLoadTheirScenes()
	{
		Play.Start();
		// Each step names a button and the scene it should load; ModeSelection is reloaded first,
		// so every button is pressed from that scene.
		foreach (var step in new[] { "FreeDriveMode GamePlay", "PlayButton_MainMenu ModeSelection", "CareerMode LevelSelection", "ModeSelection_Back MainMenu" })
		{
			Play.Load("ModeSelection");
			Play.Do(step.Split(' ')[0]);
			Assert.Equal(step.Split(' ')[1], Application.loadedLevelName);
		}
		Play.Do("escape", "MoreApps");
		Assert.True(Play.Open("ExitDialog"));
		Assert.Equal(1, Count("more Apps button"));
		// MoreApps logs its button text, and no exception text may appear anywhere in the log.
		Assert.DoesNotContain("Exception", Play.log.ToString());
	}

	[Fact]
	public void CareerGridUnlocksTheFirstLevelSelectsAndPlays()
	{
		Play.Start("MainScreen");
		// The first visit to the grid saves UnLockedLevels as 1, so only button 1 is free of its
		// lock.
		Play.Do("Play");
		Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
		Assert.False(Locked("1"));
		Assert.True(Locked("2"));

		// Picking locked level 2 opens LockedPanel instead of selecting it.
		Play.Do("GetlevelSetImage 2");
		Assert.True(Play.Open("LockedPanel"));
		Play.Do("OnOK");
		Assert.False(Play.Open("LockedPanel"));
		Play.Do("GetlevelSetImage 1");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal("LevelLarge1", Play.Get<Image>("LargeImage").sprite.name);
		Assert.StartsWith("Hey Soldier!", Play.Get<Text>("BriefingText").text);
		// Exactly one Highlight is active, the one under button 1.
		Assert.Equal(new[] { "1" }, Engine.objects.Where(g => g.name == "Highlight" && g.activeSelf).Select(g => g.transform.parent.name));

		Play.Do("OnPlay");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Play.Load("LevelSelection");
		Play.Do("OnPlay");
		// Two plays from the grid log the selection interstitial only once in total.
		Assert.Equal(1, Count("interstitial shown at selection"));
		Play.Load("LevelSelection");
		Play.Do("OnBack");
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStepperStepsThroughTenLevelsWithTheirLock()
	{
		Play.Start("MainScreen");
		// With two levels unlocked, level 3 is the first locked one.
		PlayerPrefs.SetInt("UnLockedLevels", 2);
		Play.Do("Load_Level 5");
		var overlay = Play.Get<Image>("Level_Locked");
		Assert.False(overlay.enabled);

		// Backward from level 1 stays at 1, so the following forward step lands on 2.
		Play.Do("OnBackward", "OnForward");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal("LevelNormal2", Play.Get<Image>("LevelImage").sprite.name);
		Assert.False(overlay.enabled);
		Play.Do("OnForward", "OnSelect");
		// Level 3 is past the two unlocked, so the overlay shows and OnSelect opens LockedDialog.
		Assert.True(overlay.enabled);
		Assert.True(Play.Open("LockedDialog"));
		Play.Do("OnOK");
		Assert.False(Play.Open("LockedDialog"));
		// From level 3, nine forward steps stop at 10 rather than passing the last level; nine
		// backward steps then reach exactly 1.
		for (int i = 0; i < 9; i++) Play.Do("OnForward");
		Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
		for (int i = 0; i < 9; i++) Play.Do("OnBackward");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
		Play.Do("OnSelect");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void LevelGridShowsObjectivesAndSelectsOnlyUnlockedLevels()
	{
		Play.Start("MainScreen");
		PlayerPrefs.SetInt("UnLockedLevels", 2);
		Play.Do("Load_Level 6");
		Assert.False(Locked("2"));
		Assert.True(Locked("3"));

		// selectLevel 3 still shows the objective of a locked level; only OnSelect refuses it.
		Play.Do("selectLevel 3", "OnSelect");
		Assert.Equal("Hello This is level three objectives", Play.Get<Text>("ObjectiveText").text);
		Assert.True(Locked("LevelImage"));
		Assert.True(Play.Open("LockedDialog"));
		Play.Do("OnOK", "selectLevel 2");
		Assert.False(Play.Open("LockedDialog"));
		// The LevelImage lock follows whichever level is selected.
		Assert.False(Locked("LevelImage"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
		Play.Do("OnSelect");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Play.Load("LevelObjectives");
		Play.Do("OnBack");
		Assert.Equal("ModeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonHelpersLoadRateExitToggleShowAndHide()
	{
		Play.Start("MainScreen");
		// Rate_Us takes the dialog to hide and the one to show, and saves rateUs as rated.
		Play.Do("Rate_Us RateUsDialog GameOverDialog");
		Assert.Contains("string\trateUs\trated", File.ReadAllText(PlayerPrefs.path));
		Assert.True(Play.Open("GameOverDialog"));
		Play.Do("Toggle_GameObject_ActiveState GameOverDialog", "SetActive_True RateUsDialog");
		Assert.False(Play.Open("GameOverDialog"));
		Assert.True(Play.Open("RateUsDialog"));
		Play.Do("SetActive_False RateUsDialog", "escape", "Exit_No ExitDialog");
		Assert.False(Play.Open("RateUsDialog") || Play.Open("ExitDialog"));

		GameManager.instance.LevelNumber = 9;
		// LoadNext_Level raises LevelNumber from 9 to 10; the scene checked is the one Load_Level
		// 1 leaves.
		Play.Do("LoadNext_Level 0", "Load_Level 1");
		Assert.Equal(10, GameManager.instance.LevelNumber);
		Assert.Equal("ModeSelection", Application.loadedLevelName);
		Play.Load("MainScreen");
		// From 10 the level number goes back to 1, and argument 4 loads MainMenu.
		Play.Do("LoadNext_Level 4");
		Assert.Equal(1, GameManager.instance.LevelNumber);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play.Load("MainScreen");
		Play.Do("Exit_Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GameManagerIsKeptAcrossScenesAndCountsEachStart()
	{
		Play.Start("MainScreen");
		// The counter is set before LevelSelection loads; that load is expected to raise it from 4
		// to 5 and write it to the prefs file.
		PlayerPrefs.SetInt("gamecountkey", 4);
		var manager = GameManager.instance;
		Play.Load("LevelSelection");
		Assert.Same(manager, GameManager.instance);
		Assert.Equal(5, manager.GameCounter);
		Assert.Contains("int\tgamecountkey\t5", File.ReadAllText(PlayerPrefs.path));
		// Rateus saves Rateuskey as the string true, and LevelCompleted leaves LevelNumber at 2.
		Play.Do("Rateus", "LevelCompleted");
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		Assert.Equal(2, manager.LevelNumber);
	}

	[Fact]
	public void AnalyticsDropdownSendsTheChosenEvent()
	{
		Play.Start("MainScreen");
		// Dropdown value 3 must send the Remove_Ads analytics event.
		Play.Do("set_value 3", "SelectedCurrentValue");
		Assert.Equal(1, Count("Analytics event: Remove_Ads"));
	}
}
