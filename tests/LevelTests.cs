/*
 * Drives the desert levels through command scripts, some starting from saved preference lines, and
 * checks the listed objects, texts and saved preferences. Names and coordinates are those
 * BuildDesert lays out, with level n at x = 1000 n.
 */
using System.Linq;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Closing the tutorial lifts the time scale from 0.0001 to 1, as the first test shows.
	/// </summary>
	const string Level1 = "mainMenu.Car1; level 1; PlayUI.DemoTutorial; ";

	[Fact]
	public void ALevelStartsWithTheCarAtItsSpotAndTheTutorialOnlyTheFirstTime ()
	{
		Play play = Play.Run ("mainMenu.Car2; level 1; show; PlayUI.DemoTutorial; show; PlayUI.OnHome; mainMenu.Car2; level 1; show");
		Assert.Equal ("desert, timeScale 0.0001", play.Shown (0) ["scene"]);
		Assert.Contains ("demoTutorialImg", play.Shown (0));
		Assert.StartsWith ("at (1000.0, 0.0, 0.0)", play.Shown (0) ["P2"]);
		// BuildDesert activates only the car numbered by the Car1 preference, so after Car2 just
		// P2 is listed.
		Assert.DoesNotContain ("P1", play.Shown (0));
		// Only the first checkpoint starts active; the camera looks along (100, -3, 200), a turn
		// of atan2(100, 200) = 26.6° and a tilt down of atan2(3, 223.6) = 0.8°.
		Assert.Contains ("cp1", play.Shown (0));
		Assert.DoesNotContain ("cp2", play.Shown (0));
		// 3 above the car, turned to cp1 at (1100, 0, 200).
		Assert.StartsWith ("at (1000.0, 3.0, 0.0) rotation (0.8, 26.6,", play.Shown (0) ["camera"]);
		Assert.Equal ("desert, timeScale 1", play.Shown (1) ["scene"]);
		Assert.Equal ("text \"02 : 05\"", play.Shown (1) ["timer"]);
		Assert.DoesNotContain ("demoTutorialImg", play.Shown (2));
		Assert.Contains ("playPanel", play.Shown (2));
	}

	[Fact]
	public void WhenTheCountdownRunsOutTheGameIsOver ()
	{
		// A wait of n seconds runs n / 0.02 frames; from 125 seconds, waits of 1 then 123 leave 1,
		// and 3 more end the countdown.
		Play play = Play.Run (Level1 + "wait 1; show; wait 123; show; wait 3; show");
		Assert.Equal ("text \"02 : 04\"", play.Shown (0) ["timer"]);
		Assert.Equal ("text \"00 : 01\"", play.Shown (1) ["timer"]);
		Assert.DoesNotContain ("gameOverPanel", play.Shown (1));
		Assert.Contains ("gameOverPanel", play.Shown ());
		Assert.Equal ("desert, timeScale 0.0001", play.Shown () ["scene"]);
		Assert.Contains ("> wait 3\nGoogle interstitial shown", play.Output);
	}

	[Fact]
	public void PauseFreezesTheGameAndTheCountdown ()
	{
		// Five paused seconds add only 5 × 0.0001 of game time, so the two waited seconds leave
		// 123.
		Play play = Play.Run (Level1 + "wait 1; PlayUI.OnPause; wait 5; show; PlayUI.OnResume; wait 1; show");
		Assert.Equal ("desert, timeScale 0.0001", play.Shown (0) ["scene"]);
		Assert.Contains ("pausePanel", play.Shown (0));
		Assert.DoesNotContain ("playPanel", play.Shown (0));
		Assert.Equal ("desert, timeScale 1", play.Shown () ["scene"]);
		Assert.DoesNotContain ("pausePanel", play.Shown ());
		Assert.Equal ("text \"02 : 03\"", play.Shown () ["timer"]);
	}

	[Fact]
	public void ACoinIsTakenOnce ()
	{
		// Coin1 adds 10 to the 50 saved; a second hit finds coin1 inactive, so Enter calls
		// nothing.
		Play play = Play.Run (Level1 + "hit coin1; show; hit coin1; show", "int totalCoins 50");
		Assert.Equal ("text \"60\"", play.Shown (0) ["hudCoins"]);
		Assert.DoesNotContain ("coin1", play.Shown (0));
		Assert.Equal ("text \"60\"", play.Shown () ["hudCoins"]);
	}

	[Fact]
	public void CheckpointsLeadToLevelComplete ()
	{
		Play play = Play.Run (Level1 + "hit coin1; hit cp1; wait 0.1; show; hit cp2; hit cp3; show");
		Assert.Contains ("cp2", play.Shown (0));
		Assert.DoesNotContain ("cp1", play.Shown (0));
		// Turned from cp1 at (1100, 3 up, 200) to cp2 at (900, 0, 400).
		Assert.Contains ("rotation (0.6, -45.0,", play.Shown (0) ["camera"]);
		Assert.Contains ("levelCompletePanel", play.Shown ());
		Assert.Equal ("interactable True", play.Shown () ["nextBtn"]);
		Assert.Equal ("desert, timeScale 0.0001", play.Shown () ["scene"]);
		Assert.Contains ("> hit cp3\nin\nGoogle interstitial shown", play.Output);
		// 10 from coin1 plus 100 for completing level 1 the first time.
		Assert.Equal ("110", play.Pref ("totalCoins"));
		Assert.Equal ("2", play.Pref ("Mode1LevelUnlocked"));
	}

	[Fact]
	public void AReplayPaysNoBonusAndUnlocksNothingBack ()
	{
		Play play = Play.Run (Level1 + "hit coin1; hit cp1; hit cp2; hit cp3",
			"int totalCoins 200", "string IsLevel1Rewarded Yes", "int Mode1LevelUnlocked 5");
		// Only the coin's 10 is added once IsLevel1Rewarded is set, and the higher unlock count
		// stays.
		Assert.Equal ("210", play.Pref ("totalCoins"));
		Assert.Equal ("5", play.Pref ("Mode1LevelUnlocked"));
	}

	[Fact]
	public void NextIsDisabledOnTheLastLevel ()
	{
		// The level command refuses a button that is not interactable, hence the unlock
		// preference.
		Play play = Play.Run ("mainMenu.Car1; level 15; hit cp1; hit cp2; hit cp3; show", "int Mode1LevelUnlocked 15", "string demoTutorial Yes");
		Assert.Equal ("interactable False", play.Shown () ["nextBtn"]);
	}

	[Fact]
	public void ChangeControlSwitchesSteeringAndTheSprite ()
	{
		Play play = Play.Run (Level1 + "PlayUI.ChangeControl; show; PlayUI.ChangeControl; show");
		Assert.Equal ("interactable True sprite Arrows", play.Shown (0) ["controlBtn"]);
		Assert.Equal ("interactable True sprite Steering", play.Shown () ["controlBtn"]);
	}

	[Fact]
	public void RestartDropsTheRunsCoinsNextLoadsTheNextLevelAndHomeShowsProgress ()
	{
		Play play = Play.Run (Level1 + "hit coin1; PlayUI.OnRestart; show; hit cp1; hit cp2; hit cp3; PlayUI.OnNextLevel; show; PlayUI.OnHome; mainMenu.CheckPointMode; show");
		// The coin taken before the restart is not kept, so the menu shows only the 100 bonus.
		Assert.Equal ("text \"0\"", play.Shown (0) ["hudCoins"]);
		Assert.Contains ("coin1", play.Shown (0));
		Assert.Contains ("L2", play.Shown (1));
		Assert.StartsWith ("at (2000.0, 0.0, 0.0)", play.Shown (1) ["P1"]);
		Assert.Equal ("text \"100\"", play.Shown (2) ["coins"]);
		Assert.Equal ("interactable True", play.Shown (2) ["btn2"]);
	}
}
