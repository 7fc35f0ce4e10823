/*
 * Drives the in-level interface for one play session: Start picks the tutorial or play panel,
 * enables the level object for the current level, chooses a per-level countdown and runs it as a
 * coroutine. Time.timeScale acts as the shared pause switch: the tutorial, pause, game over and
 * level complete paths all drop it to 0.0001, and only Start, DemoTutorial and OnResume set it
 * back to 1. A countdown that reaches zero ends in OnGameOver, while LevelCompletePanel adds the
 * player's collected coins to the saved total. The remaining button handlers reload the level,
 * advance the GameManager level counters, or go to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PlayUI : MonoBehaviour
{
    /// <summary>
    /// Whole-screen panels; the play panel is hidden whenever the pause, game over or level
    /// complete panel is shown.
    /// </summary>
    public GameObject gameOverPanel;
    public GameObject playPanel;
    public GameObject pausePanel;
    public GameObject levelCompletePanel;
    public GameObject demoTutorialImg;
    public Button nextBtn;
    public Transform playerPosition;
    public Text timertextLevel;
    /// <summary>
    /// Seconds left on the level clock, set once in Start from the current level and counted down
    /// by TimerCo.
    /// </summary>
    int timervalueLevel;
    public Button ChangeControlBtn;
    public Sprite Arrows, Steering;
    /// <summary>
    /// One object per level, indexed by CurrentLevel - 1; its Length also marks the last level,
    /// which disables the next button in LevelCompletePanel.
    /// </summary>
    public GameObject[] Mode1Levels ;


    // Use this for initialization
    void Start()
    {
        // The tutorial appears only when the stored flag is exactly "No", and writing "Yes" at
        // once makes it a one-time screen. The near-zero time scale holds play still until
        // DemoTutorial restores it.
        if (PlayerPrefs.GetString("demoTutorial").Equals("No"))
        {
            PlayerPrefs.SetString("demoTutorial", "Yes");
            demoTutorialImg.SetActive(true);
            Time.timeScale = 0.0001f;
        }
        else
        {
            playPanel.SetActive(true);
            Time.timeScale = 1f;

        }

        GameManager.Instance.Vol(0.05f);


        // Only Mode1 activates a level object here, and CurrentLevel must lie between 1 and the
        // array length or the index throws.
        if (GameManager.currentMode.Equals("Mode1"))
        {
            Mode1Levels[GameManager.CurrentLevel - 1].SetActive(true);
        }

      
        // Countdown length in seconds per level, from 125 for levels 1 and 2 up to 230 for level
        // 15. A level outside 1 to 15 leaves the value at 0, so TimerCo skips its loop and calls
        // OnGameOver straight away.
        if (GameManager.CurrentLevel == 1)
        {
            timervalueLevel = 125;
        }
        if (GameManager.CurrentLevel == 2)
        {
            timervalueLevel = 125;
        }

        if (GameManager.CurrentLevel == 3)
        {
            timervalueLevel = 160;
        }
        if (GameManager.CurrentLevel == 4)
        {
            timervalueLevel = 160;
        }
        if (GameManager.CurrentLevel == 5)
        {
            timervalueLevel = 160;
        }
        if (GameManager.CurrentLevel == 6)
        {
            timervalueLevel = 160;
        }
        if (GameManager.CurrentLevel == 7)
        {
            timervalueLevel = 170;
        }
        if (GameManager.CurrentLevel == 8)
        {
            timervalueLevel = 170;
        }
        if (GameManager.CurrentLevel == 9)
        {
            timervalueLevel = 180;
        }
        if (GameManager.CurrentLevel == 10)
        {
            timervalueLevel = 180;
        }
        if (GameManager.CurrentLevel == 11)
        {
            timervalueLevel = 180;
        }
        if (GameManager.CurrentLevel == 12)
        {
            timervalueLevel = 190;
        }
        if (GameManager.CurrentLevel == 13)
        {
            timervalueLevel = 200;
        }
        if (GameManager.CurrentLevel == 14)
        {
            timervalueLevel = 225;
        }
        if (GameManager.CurrentLevel == 15)
        {
            timervalueLevel = 230;
        }
        if (GameManager.CurrentLevel == 1)
        {
            timervalueLevel = 125;
        }
        // Started last so the value chosen above is in place before the first tick is drawn.
        StartCoroutine("TimerCo");

    }
    /// <summary>
    /// Tutorial screen button: swaps the tutorial image for the play panel and returns time to
    /// normal speed.
    /// </summary>
    public void DemoTutorial()
    {
        demoTutorialImg.SetActive(false);
        playPanel.SetActive(true);
        Time.timeScale = 1f;
    }

    IEnumerator TimerCo()
    {
        // Scaled time drives WaitForSeconds, so pausing at a scale of 0.0001 effectively halts the
        // countdown. Starting from 125, the loop exits after 125 ticks, when the value reaches 0.
        while (timervalueLevel > 0)
        {
            // Shows minutes and seconds with two digits each, so 125 reads 02 : 05 and 59 reads 00
            // : 59.
            timertextLevel.text = (timervalueLevel / 60).ToString("00") + " : " + (timervalueLevel % 60).ToString("00");
            yield return new WaitForSeconds(1.0f);
            timervalueLevel--;
        }

        // Reached only when the clock runs out, so every timeout ends on the game over screen.
        OnGameOver();
    }

    /// <summary>
    /// Time is scaled to 0.0001 rather than stopped; OnResume undoes this by restoring a scale of 1
    /// and swapping the panels back.
    /// </summary>
    public void OnPause()
    {
        Time.timeScale = 0.0001f;
        playPanel.SetActive(false);
        pausePanel.SetActive(true);

    }
    public void OnResume()
    {
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
        playPanel.SetActive(true);

    }
    /// <summary>
    /// Shows an interstitial through AdsManager, swaps to the game over panel and slows time so the
    /// scene stays frozen behind it.
    /// </summary>
    public void OnGameOver()
    {
        AdsManager.Instance.ShowInterstitial();
        playPanel.SetActive(false);
        gameOverPanel.SetActive(true);

        Time.timeScale = 0.0001f;

    }
    /// <summary>
    /// Toggles the steering-wheel flag in RCC_Settings and clears the accelerometer flag either
    /// way. The button sprite becomes Steering when the wheel flag turns off and Arrows when it
    /// turns on.
    /// </summary>
    public void ChangeControl()
    {

        if (RCC_Settings.Instance.useSteeringWheelForSteering)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            ChangeControlBtn.image.sprite = Steering;

        }
        else if (!RCC_Settings.Instance.useSteeringWheelForSteering)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            ChangeControlBtn.image.sprite = Arrows;
        }


    }
    public void LevelCompletePanel()
    {
        // A player object must be in the scene for levels 1 to 15, because its session coins are
        // read below.
        player p = (player)FindObjectOfType(typeof(player));

        playPanel.SetActive(false);
        levelCompletePanel.SetActive(true);



        // Each level has its own saved reward flag. On the first completion, when the flag is
        // "No", it becomes "Yes", levelsCoins is stored as 100, and the total gains the collected
        // coins plus that bonus: 30 collected on top of a saved 200 gives 330. Later completions
        // add only the collected coins, which gives 230.
        if (GameManager.CurrentLevel == 1)
        {

            if (PlayerPrefs.GetString("IsLevel1Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel1Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 2)
        {
            if (PlayerPrefs.GetString("IsLevel2Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel2Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }

        else if (GameManager.CurrentLevel == 3)
        {
            if (PlayerPrefs.GetString("IsLevel3Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel3Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 4)
        {
            if (PlayerPrefs.GetString("IsLevel4Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel4Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 5)
        {
            if (PlayerPrefs.GetString("IsLevel5Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel5Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 6)
        {
            if (PlayerPrefs.GetString("IsLevel6Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel6Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 7)
        {
            if (PlayerPrefs.GetString("IsLevel7Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel7Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }

        }
        else if (GameManager.CurrentLevel == 8)
        {
            if (PlayerPrefs.GetString("IsLevel8Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel8Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        else if (GameManager.CurrentLevel == 9)
        {
            if (PlayerPrefs.GetString("IsLevel9Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel9Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        else if (GameManager.CurrentLevel == 10)
        {
            if (PlayerPrefs.GetString("IsLevel10Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel10Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        else if (GameManager.CurrentLevel == 11)
        {
            if (PlayerPrefs.GetString("IsLevel11Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel11Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        else if (GameManager.CurrentLevel == 12)
        {
            if (PlayerPrefs.GetString("IsLevel12Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel12Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }
        else if (GameManager.CurrentLevel == 13)
        {
            if (PlayerPrefs.GetString("IsLevel13Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel13Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }
        else if (GameManager.CurrentLevel == 14)
        {
            if (PlayerPrefs.GetString("IsLevel14Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel14Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        else if (GameManager.CurrentLevel == 15)
        {
            if (PlayerPrefs.GetString("IsLevel15Rewarded").Equals("No"))
            {
                PlayerPrefs.SetString("IsLevel15Rewarded", "Yes");
                PlayerPrefs.SetInt("levelsCoins", 100);
                PlayerPrefs.SetInt("totalCoins", (p.coins + PlayerPrefs.GetInt("levelsCoins")) + PlayerPrefs.GetInt("totalCoins"));

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", p.coins + PlayerPrefs.GetInt("totalCoins"));
            }
        }

        AdsManager.Instance.ShowInterstitial();
        // The next button is disabled when the current level equals the number of level objects,
        // so the final level offers no next step.
        if (Mode1Levels.Length == GameManager.CurrentLevel)
        {
            nextBtn.interactable = false;
        }
        // Time is slowed only after the reward is saved, leaving the complete panel over a frozen
        // scene.
        Time.timeScale = 0.0001f;
    }
    /// <summary>
    /// Opens a fixed store address through Application.OpenURL; more does the same for a second
    /// address.
    /// </summary>
    public void rateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.desert.safari");
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    /// <summary>
    /// Leaves the level for the scene named mainMenu, hiding the pause and complete panels first.
    /// </summary>
    public void OnHome()
    {
        pausePanel.SetActive(false);
        levelCompletePanel.SetActive(false);
        SceneManager.LoadScene("mainMenu");

    }

    /// <summary>
    /// Reloads the desert scene with the level counters unchanged, so the same level starts over.
    /// </summary>
    public void OnRestart()
    {
        gameOverPanel.SetActive(false);
        SceneManager.LoadScene("desert");
    }

    /// <summary>
    /// Both counters are advanced before the reload so that the new scene's Awake and Start read
    /// the next level. player uses OverallLevel for its spawn point, and this class uses
    /// CurrentLevel for the level object and the timer.
    /// </summary>
    public void OnNextLevel()
    {
        GameManager.CurrentLevel += 1;
        GameManager.OverallLevel += 1;
        SceneManager.LoadScene("desert");
    }
}
