/*
 * Reruns the game in the same folder and checks that coins, unlocked levels, the tutorial flag and
 * car flags survive, and that first-launch defaults keep seeded prefs.
 */
using Xunit;

public class ProgressTests
{
	[Fact]
	public void ASecondRunKeepsProgressAndDefaultsOverwriteNothing ()
	{
		Play play = Play.Run ("mainMenu.WatchAd; mainMenu.Car1; level 1; PlayUI.DemoTutorial; hit cp1; hit cp2; hit cp3", "string Car3Buy Yes");
		play.Again ("mainMenu.CheckPointMode; show; mainMenu.Car1; level 1; show");
		// 175 is 75 from the ad plus 100 from the first run's level 1.
		Assert.Equal ("text \"175\"", play.Shown (0) ["coins"]);
		Assert.Equal ("interactable True", play.Shown (0) ["btn2"]);
		Assert.DoesNotContain ("demoTutorialImg", play.Shown ());
		Assert.Equal ("Yes", play.Pref ("Car3Buy"));
		Assert.Equal ("Yes", play.Pref ("IsLevel1Rewarded"));
	}
}
