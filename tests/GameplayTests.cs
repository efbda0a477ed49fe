/*
 * Drives the GamePlay scene through Play and checks its dialogs, time scale, HUD texts, saved
 * prefs and hero state as a level starts, pauses, ends in success or failure, or offers a rewarded
 * video. Each test calls Play.Start first, then sends named commands through Play.Do and reads
 * results back by object name. KillHero zeroes the hero's health and then lets two wait steps
 * pass, so the game has its turn to react before the test checks what followed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	static string Text(string name)
	{
		return Play.Get<Text>(name).text;
	}

	static void KillHero()
	{
		Play.Get<Health>("Hero").health = 0;
		Play.Do("wait 2");
	}

	[Fact]
	public void LevelStartFreezesPlacesTheHeroAndLoadsItsBulletsKillsAndTime()
	{
		// No scene is loaded yet, so the bullets pref can be written before GamePlay loads and
		// reads it; level 5 is saved as LevelNo, and the hero is expected at the LevelStart5 spawn
		// point.
		Play.Start(null, 5);
		PlayerPrefs.SetInt("bullets", 20);
		Play.Load("GamePlay");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Open("BeginDialog"));
		Assert.Equal(Play.Find("LevelStart5").transform.position, Play.Find("Hero").transform.position);
		Assert.StartsWith("Utilize your weapons", Text("BriefingText"));
		Assert.Equal("520", Text("BulletsText"));
		Assert.Equal("0/20", Text("KillsText"));
		Assert.Equal("9:59", Text("TimeText"));
		// The clock stays at 9:59 across 100 wait steps while the begin dialog keeps the time
		// scale at zero.
		Play.Do("wait 100");
		Assert.Equal("9:59", Text("TimeText"));
	}

	[Fact]
	public void EachLevelBandHasItsOwnVehicles()
	{
		Play.Start();
		// Each entry holds a level number and the vehicles expected open there, in Heli, Jeep,
		// Bike order; level 2 expects none, so the second part of its split is empty.
		foreach (var band in new[] { "2 ", "5 Heli", "8 Jeep", "11 Bike", "14 HeliJeepBike" })
		{
			PlayerPrefs.SetInt("LevelNo", int.Parse(band.Split(' ')[0]));
			Play.Load("GamePlay");
			// Where(Play.Open) keeps the open vehicle names and Concat joins them, so level 14
			// must give HeliJeepBike.
			Assert.Equal(band.Split(' ')[1], string.Concat(new[] { "Heli", "Jeep", "Bike" }.Where(Play.Open)));
		}
	}

	[Fact]
	public void BeginPauseAndResumeRunStopAndRunTime()
	{
		Play.Start("GamePlay", 1);
		// Fifty wait steps move the clock from 9:59 to 9:58, so these tests count 50 steps as one
		// second of game time.
		Play.Do("Begin", "wait 50");
		Assert.False(Play.Open("BeginDialog"));
		Assert.True(Play.Open("PauseButton"));
		Assert.Equal("9:58", Text("TimeText"));
		// While paused, 100 steps leave both the clock and the music stopped.
		Play.Do("Pause", "wait 100");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Open("PauseDialog"));
		Assert.False(Play.Open("PauseButton"));
		Assert.False(Play.Get<AudioSource>("GameController").isPlaying);
		Assert.Equal("9:58", Text("TimeText"));
		Play.Do("ResumeGame", "wait 50");
		Assert.False(Play.Open("PauseDialog"));
		Assert.True(Play.Get<AudioSource>("GameController").isPlaying);
		Assert.Equal("9:57", Text("TimeText"));
	}

	[Fact]
	public void KillingTheLastEnemyCompletesTheLevelAndNeverLocksUnlockedLevels()
	{
		Play.Start("GamePlay", 2);
		Play.Do("Begin");
		// With the kill counter at 10, Enemy1 becomes the eleventh and last kill of level 2, shown
		// as 11/11.
		FPS.CurrentKills = 10;
		Play.Get<Health>("Enemy1").health = 0;
		Play.Do("wait 2");
		Assert.Equal("11/11", Text("KillsText"));
		Assert.True(Play.Open("CompleteDialog"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnLockedLevels"));
		// Completing level 2 unlocks 3; raising the pref to 5 and waiting again checks that
		// completion does not write it back down.
		PlayerPrefs.SetInt("UnLockedLevels", 5);
		Play.Do("wait 1");
		Assert.Equal(5, PlayerPrefs.GetInt("UnLockedLevels"));

		Play.Do("next");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Play.Load("GamePlay");
		Play.Do("home");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		// Both the next and the home path are expected to log an interstitial.
		Assert.Contains("interstitial shown at selection", Play.log.ToString());
		Assert.Contains("interstitial shown at game over", Play.log.ToString());
	}

	[Fact]
	public void DeathWithoutAnOfferAndTimeUpFailTheLevelAndRestartReloads()
	{
		Play.Start("GamePlay", 1);
		// restart is expected to reload the scene and reopen the begin dialog.
		Play.Do("Begin", "restart");
		Assert.True(Play.Open("BeginDialog"));
		Play.Do("Begin");
		KillHero();
		Assert.True(Play.Open("FailedDialog"));
		Assert.True(Play.Open("GameOver"));
		Assert.False(Play.Open("TimesUp") || Play.Open("RewardedVideoDialog"));

		Play.Load("GamePlay");
		Play.Do("Begin");
		// The clock is run out by editing its displayed text; the level must then fail with
		// TimesUp rather than GameOver.
		Play.Get<Text>("TimeText").text = "0:00";
		Play.Do("wait 50");
		Assert.True(Play.Open("FailedDialog"));
		Assert.True(Play.Open("TimesUp"));
		Assert.False(Play.Open("GameOver"));
	}

	[Fact]
	public void DeathWithAVideoLoadedOffersItOnceAndWatchingPlaysOn()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin");
		KillHero();
		// With a video ready, death pauses play and shows the offer in place of FailedDialog.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Open("RewardedVideoDialog"));
		Assert.False(Play.Open("FailedDialog"));

		Play.Do("WatchRewardedVideo", "wait 10");
		// Watching resumes time, restores health to 100 and sets the bullets to 250.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Open("RewardedVideoDialog") || Play.Open("FailedDialog"));
		Assert.Equal(100, Play.Get<Health>("Hero").health);
		Assert.Equal("250", Text("BulletsText"));
	}

	[Fact]
	public void EmptyAmmoOffersTheVideoAndCancelOrNoVideoFails()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin", "FirstPerosnEnable");
		// One bullet left and one shot empties the ammo, which brings up the offer; cancelling it
		// fails the level.
		PlayerFiring.TotalBullets = 1;
		Play.Do("Fire 1", "wait 2");
		Assert.Equal("0", Text("BulletsText"));
		Assert.True(Play.Open("RewardedVideoDialog"));
		Play.Do("RewardedVideoCancelled");
		Assert.True(Play.Open("FailedDialog"));

		Play.Load("GamePlay");
		Play.Do("Begin");
		// With the video marked as not loaded, death skips the offer and fails at once.
		Play.Get<FPS>().rewardedVideoLoaded = false;
		KillHero();
		Assert.True(Play.Open("FailedDialog"));
		Assert.False(Play.Open("RewardedVideoDialog"));
	}

	[Fact]
	public void TimerCountsDownEachSecondBorrowingMinutesAndShrinksTheFuelBar()
	{
		Play.Start("GamePlay", 1);
		Play.Do("Begin", "wait 500");
		// 500 steps take ten seconds off 9:59.
		Assert.Equal("9:49", Text("TimeText"));
		Play.Do("wait 2500");
		Assert.Equal("8:59", Text("TimeText"));
		// After 3000 steps in all, sixty seconds have passed, a minute is borrowed to give 8:59,
		// and the fuel bar's x scale must have dropped by 60 of the given steps, checked to four
		// decimal places.
		Assert.Equal(1 - 60 * 0.0018832391f, Play.Find("FuelBar").transform.localScale.x, 4);
	}
}
