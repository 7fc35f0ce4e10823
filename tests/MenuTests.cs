/*
 * Drives the example game end to end. Each test hands Play.Run a semicolon-separated command
 * script, optionally with prefs seeded as "type key value", then checks the snapshots printed by
 * each show command and the PlayerPrefs file left in that run's folder. Shown(0) is the first
 * snapshot and Shown() the last. Again reruns in the same folder, so saved prefs carry over
 * between runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Keeps only the snapshot keys that start with img or car and sorts them, so expected arrays
	/// are written in sorted order, e.g. car2Price, carBuy2, img2; a key such as coins is left out.
	/// </summary>
	static string[] Carousel (Dictionary<string, string> shown)
	{
		return shown.Keys.Where (k => Regex.IsMatch (k, "^(img|car)")).OrderBy (k => k).ToArray ();
	}

	[Fact]
	public void FirstLaunchWritesDefaultsAndStartsTheMenu ()
	{
		Play play = Play.Run ("show; mainMenu.CheckPointMode; show");
		// The first snapshot is the main menu before CheckPointMode, and the last is the level
		// panel after it.
		Dictionary<string, string> menu = play.Shown (0), levels = play.Shown ();
		Assert.Equal ("text \"0\"", menu ["coins"]);
		Assert.Contains ("soundOnBtn", menu);
		Assert.Contains ("Adbtn", menu);
		Assert.Contains ("V1", menu);
		Assert.StartsWith ("volume 0.5 ", menu ["GameManager"]);
		Assert.Equal ("interactable True", levels ["btn1"]);
		Assert.Equal ("interactable False", levels ["btn2"]);
		// No prefs are seeded, so these values can only be defaults written on first launch; only
		// level 1 is unlocked, which is why btn2 is not interactable.
		Assert.Equal ("1", play.Pref ("Mode1LevelUnlocked"));
		Assert.Equal ("No", play.Pref ("Car4Buy"));
		Assert.Equal ("No", play.Pref ("demoTutorial"));
		Assert.Equal ("No", play.Pref ("IsLevel15Rewarded"));
	}

	[Fact]
	public void LevelButtonsAreClippedToTheirCount ()
	{
		// Seeds 20 unlocked levels, more than the btn15 checked here; the run must still print no
		// exception.
		Play play = Play.Run ("mainMenu.CheckPointMode; show", "int Mode1LevelUnlocked 20");
		Assert.Equal ("interactable True", play.Shown () ["btn15"]);
		Assert.DoesNotContain ("exception", play.Output);
	}

	[Fact]
	public void PanelsSwitch ()
	{
		Play play = Play.Run ("mainMenu.OnPlay; show; mainMenu.BackFromVeh; show; mainMenu.CheckPointMode; show; mainMenu.OnBack; show; mainMenu.BackFromVeh; mainMenu.OnDrive; show");
		// Single throws unless each of the first four snapshots holds exactly one key ending in
		// Panel: OnPlay gives selectJeebPanel, BackFromVeh gives mainPanel, CheckPointMode gives
		// checkPointModePanel, and OnBack returns to selectJeebPanel.
		Assert.Equal (new[] { "selectJeebPanel", "mainPanel", "checkPointModePanel", "selectJeebPanel" },
			Enumerable.Range (0, 4).Select (i => play.Shown (i).Keys.Single (k => k.EndsWith ("Panel"))));
		Assert.DoesNotContain (play.Shown ().Keys, k => k.EndsWith ("Panel"));
	}

	[Fact]
	public void CarouselShowsEachCarWithItsBuyButtonOrSelectButton ()
	{
		// Car 3 is seeded as bought, so it shows its select button car3Btn instead of a price and
		// buy button. Each FwdBtn_n or BackBtn_n moves one car along the carousel.
		Play play = Play.Run ("mainMenu.OnPlay; mainMenu.FwdBtn_1; show; mainMenu.FwdBtn_2; show; mainMenu.FwdBtn_3; show; mainMenu.BackBtn_4; show; mainMenu.BackBtn_3; show; mainMenu.BackBtn_2; show",
			"string Car3Buy Yes");
		Assert.Equal (new[] { "car2Price", "carBuy2", "img2" }, Carousel (play.Shown (0)));
		Assert.Equal (new[] { "car3Btn", "img3" }, Carousel (play.Shown (1)));
		Assert.Equal (new[] { "car4Price", "carBuy4", "img4" }, Carousel (play.Shown (2)));
		Assert.Equal (new[] { "car3Btn", "img3" }, Carousel (play.Shown (3)));
		Assert.Equal (new[] { "car2Price", "carBuy2", "img2" }, Carousel (play.Shown (4)));
		Assert.Equal (new[] { "car1Btn", "img1" }, Carousel (play.Shown (5)));
		// Without the seed, the same walk back to car 3 shows its price and buy button.
		play = Play.Run ("mainMenu.OnPlay; mainMenu.FwdBtn_1; mainMenu.FwdBtn_2; mainMenu.FwdBtn_3; mainMenu.BackBtn_4; show");
		Assert.Equal (new[] { "car3Price", "carBuy3", "img3" }, Carousel (play.Shown ()));
	}

	[Fact]
	public void CarsAreBoughtForTheirPriceOnce ()
	{
		// Starts from 4500 coins. Buying car 2 leaves 4000, so car 2 costs 500. The final 1500
		// means 2500 went on cars 3 and 4, and the repeated CarBuy4 must charge nothing more.
		Play play = Play.Run ("mainMenu.OnPlay; mainMenu.FwdBtn_1; mainMenu.CarBuy2; show; mainMenu.CarBuy3; mainMenu.CarBuy4; mainMenu.CarBuy4",
			"int totalCoins 4500");
		Assert.Equal (new[] { "car2Btn", "img2" }, Carousel (play.Shown ()));
		Assert.Equal ("text \"4000\"", play.Shown () ["coins"]);
		Assert.Equal ("1500", play.Pref ("totalCoins"));
		Assert.Equal ("Yes", play.Pref ("Car2Buy"));
		Assert.Equal ("Yes", play.Pref ("Car4Buy"));
	}

	[Fact]
	public void TooFewCoinsOpensTheNotEnoughPanel ()
	{
		// 499 is one coin short of car 2's 500 price, so neither the coins nor the Car2Buy flag
		// may change.
		Play play = Play.Run ("mainMenu.CarBuy2; show; mainMenu.CoinsNotEnoughPanelOffBtn; show", "int totalCoins 499");
		Assert.Contains ("coinsNotEnoughPanel", play.Shown (0));
		Assert.DoesNotContain ("coinsNotEnoughPanel", play.Shown (1));
		Assert.Equal ("No", play.Pref ("Car2Buy"));
		Assert.Equal ("499", play.Pref ("totalCoins"));
	}

	[Fact]
	public void PickingACarSavesItAndOpensTheLevels ()
	{
		Play play = Play.Run ("mainMenu.OnPlay; mainMenu.Car3; show");
		Assert.Contains ("checkPointModePanel", play.Shown ());
		Assert.DoesNotContain ("selectJeebPanel", play.Shown ());
		// Picking car 3 stores 3 under the key Car1.
		Assert.Equal ("3", play.Pref ("Car1"));
	}

	[Fact]
	public void SoundPausesAndResumes ()
	{
		Play play = Play.Run ("GameManager.Sound; GameManager.Sound; mainMenu.OnSound; show; mainMenu.Car1; level 1; PlayUI.OnHome; show; mainMenu.OffSound; show");
		// Two GameManager.Sound calls print On and then Off.
		Assert.Contains ("> GameManager.Sound\nOn\n> GameManager.Sound\nOff\n", play.Output);
		Assert.Equal ("Off", play.Pref ("Sound"));
		// The sound state shown in the first snapshot must still be shown after the round trip
		// through level 1 and back home, and it must flip once OffSound is called.
		Assert.Contains ("soundOffBtn", play.Shown (0));
		Assert.Contains ("soundOffBtn", play.Shown (1));
		Assert.Contains ("soundOnBtn", play.Shown (2));
		Assert.DoesNotContain ("soundOffBtn", play.Shown (2));
	}

	[Fact]
	public void WatchingAnAdPays75CoinsThroughEitherNetwork ()
	{
		// The first ad pays 75, and three waited seconds later the reward panel is gone. The
		// second ad brings the total to 150 and goes through the Unity Ads path printed in the
		// output.
		Play play = Play.Run ("mainMenu.WatchAd; show; wait 3; show; mainMenu.WatchAd; show; mainMenu.Car1; level 1; PlayUI.OnHome; show");
		Assert.Equal ("text \"75\"", play.Shown (0) ["coins"]);
		Assert.Equal ("text \"75 coins rewarded\"", play.Shown (0) ["adText"]);
		Assert.DoesNotContain ("RewardedByAdOrNotPanel", play.Shown (1));
		Assert.Contains ("Unity Ads rewardedVideo shown", play.Output);
		Assert.Equal ("text \"150\"", play.Shown (2) ["coins"]);
		Assert.DoesNotContain ("Adbtn", play.Shown (3));
	}

	[Fact]
	public void NoVideoMeansNoCoins ()
	{
		// Uses no seeded prefs file and passes offline as the program argument, so no video is
		// available and no coins are paid.
		Play play = new Play ().Again ("mainMenu.WatchAd; show", "offline");
		Assert.Equal ("text \"video is not\\navailable\"", play.Shown () ["adText"]);
		Assert.Equal ("text \"0\"", play.Shown () ["coins"]);
	}

	[Fact]
	public void ALevelButtonLoadsItsLevel ()
	{
		Play play = Play.Run ("mainMenu.Car1; level 3; show", "int Mode1LevelUnlocked 3", "string demoTutorial Yes");
		Assert.StartsWith ("desert,", play.Shown () ["scene"]);
		Assert.Contains ("L3", play.Shown ());
		Assert.StartsWith ("at (3000.0, 0.0, 0.0)", play.Shown () ["P1"]);
	}

	[Fact]
	public void ALockedLevelButtonDoesNothing ()
	{
		// By default only level 1 is unlocked, so the game prints the locked message and stays in
		// the mainMenu scene.
		Play play = Play.Run ("mainMenu.Car1; level 2; show");
		Assert.Contains ("level 2 is locked", play.Output);
		Assert.StartsWith ("mainMenu,", play.Shown () ["scene"]);
	}

	[Fact]
	public void TheTenthUnlockAllTapUnlocksTenLevels ()
	{
		string nine = string.Join (";", Enumerable.Repeat ("mainMenu.UnlockAll", 9));
		Play play = Play.Run (nine);
		Assert.Equal ("1", play.Pref ("Mode1LevelUnlocked"));
		// The second run uses the same folder. Its eleven taps end at 10 unlocked levels.
		play.Again (nine + "; mainMenu.UnlockAll; mainMenu.UnlockAll");
		Assert.Equal ("10", play.Pref ("Mode1LevelUnlocked"));
	}

	[Fact]
	public void StorePagesOpen ()
	{
		// There are two store links on the menu and two inside level 1, so four open lines are
		// expected.
		Play play = Play.Run ("mainMenu.rateUs; mainMenu.MoreGames; mainMenu.Car1; level 1; PlayUI.rateUs; PlayUI.more");
		Assert.Equal (4, Regex.Matches (play.Output, "open https?://play.google.com/store/apps/").Count);
	}
}
