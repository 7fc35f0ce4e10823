using UnityEngine;
using Xunit;

public class GameManagerTests
{
	[Fact]
	public void FirstRunDefaultsAreWrittenOnlyForMissingKeys ()
	{
		PlayerPrefs.SetInt ("Mode1LevelUnlocked", 5);
		PlayerPrefs.SetString ("Car2Buy", "Yes");

		new GameObject ("GameManager").AddComponent<GameManager> ();

		Assert.Equal (5, PlayerPrefs.GetInt ("Mode1LevelUnlocked"));
		Assert.Equal ("Yes", PlayerPrefs.GetString ("Car2Buy"));
		Assert.Equal ("No", PlayerPrefs.GetString ("Car3Buy"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car1"));
		Assert.Equal ("No", PlayerPrefs.GetString ("IsLevel15Rewarded"));
	}
}
