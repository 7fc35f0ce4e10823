/*
 * Holds game-wide state in static fields that the other scripts read and write: the chosen level,
 * the mode and whether an ad reward was given. Its one persistent instance seeds default
 * PlayerPrefs keys on first launch, so later reads find values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public static int CurrentLevel = 1;
	public static int OverallLevel = 1;
	public static string Truck = "CargoTruck";
	public static string currentMode = "Mode1";
	static GameManager instance;
	public static bool isgameover;
	/// <summary>
	/// AdsManager sets this after a rewarded ad. mainMenu.Start shows the ad button only while it
	/// is false, and as a static it resets at each launch.
	/// </summary>
	public static bool AdWatched;

	public static GameManager Instance
	{
		get
		{
			if (instance == null) {
				instance = new GameObject ("GameManager").AddComponent<GameManager> ();
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance) {
			DestroyImmediate (gameObject);
			return;
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);

			// Each key is written only when missing, so stored progress, purchases and settings
			// survive later launches.
			if(!PlayerPrefs.HasKey("Sound"))
			{
				PlayerPrefs.SetFloat ("Sound", 0f);

			}

			if(!PlayerPrefs.HasKey("Mode1LevelUnlocked"))
			{
				PlayerPrefs.SetInt ("Mode1LevelUnlocked", 1);


			}

			if(!PlayerPrefs.HasKey("QualitySetting"))
			{
				PlayerPrefs.SetInt ("QualitySetting", 0);


			}

			if(!PlayerPrefs.HasKey("Car1"))
			{
				PlayerPrefs.SetInt ("Car1", 1);


			}

			if(!PlayerPrefs.HasKey("Car2Buy"))
			{
				PlayerPrefs.SetString ("Car2Buy", "No");


			}

			if(!PlayerPrefs.HasKey("Car3Buy"))
			{
				PlayerPrefs.SetString ("Car3Buy", "No");


			}

			if(!PlayerPrefs.HasKey("Car4Buy"))
			{
				PlayerPrefs.SetString ("Car4Buy", "No");


			}

			if(!PlayerPrefs.HasKey("demoTutorial"))
			{
				PlayerPrefs.SetString ("demoTutorial", "No");
			}
				
			// Creates IsLevel1Rewarded through IsLevel15Rewarded, each set to "No".
			for(int i=1;i<=15;i++)
			{
				if(!PlayerPrefs.HasKey("IsLevel"+i+"Rewarded"))
				{
					PlayerPrefs.SetString ("IsLevel"+i+"Rewarded", "No");
				}
			}

		}
	}

	public void Vol(float vol)
	{
		GetComponent<AudioSource> ().volume = vol;
	}

	/// <summary>
	/// Flips the "Sound" string and returns the new value; any stored string other than "On"
	/// becomes "On".
	/// </summary>
	public string Sound()
	{

		if (PlayerPrefs.GetString ("Sound").Equals ("On")) {
			PlayerPrefs.SetString ("Sound", "Off");
			return "Off";
		} else {
			PlayerPrefs.SetString ("Sound", "On");
			return "On";
		}
	}
}
