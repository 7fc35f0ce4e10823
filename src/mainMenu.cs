/*
 * Drives the main menu: moving from the main panel to vehicle selection to level selection, a
 * four-page vehicle carousel where cars 2 to 4 are bought with coins, sound muting, a rewarded-ad
 * button and level loading. Coins, purchases, the chosen car and the unlocked level count live in
 * PlayerPrefs. The chosen car goes under "Car1" for LookAt, and the chosen level goes into
 * GameManager's static fields before the "desert" scene loads. AdsManager calls back into
 * CoinsRewardedByAdOrNot when an ad ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds.Api;


public class mainMenu : MonoBehaviour
{
	
	/// <summary>
	/// Carousel page n shows imgn, Vn and Cn, with fwdBtnn and backBtnn active on that page.
	/// </summary>
	public GameObject mainPanel, LoadingPanel, RewardedByAdOrNotPanel, Adbtn;
	public GameObject selectJeebPanel, checkPointModePanel,
	coinsNotEnoughPanel, fwdBtn1, fwdBtn2, fwdBtn3, fwdBtn4, backBtn1, backBtn2,
	backBtn3, backBtn4, img1, img2, img3, img4, car1Btn, car2Btn,
	car3Btn, car4Btn, carBuy4, carBuy2, carBuy3, car2Price, car3Price, car4Price;
	/// <summary>
	/// Button i is made interactable in Start when i is below the stored Mode1LevelUnlocked count.
	/// </summary>
	public Button[] Mode1Button;
	public GameObject soundOnBtn, soundOffBtn, V1,V2,V3,V4, C1,C2,C3,C4;

	public Text totalCoins, RewardedByAdOrNotText;

	/// <summary>
	/// Counts UnlockAll taps for this menu object only, so the count restarts at zero each time the
	/// scene loads.
	/// </summary>
	int unlockAllTaps;

    void Start()
    {

		if (!GameManager.AdWatched) {
			Adbtn.SetActive (true);
		}
		totalCoins.text = (PlayerPrefs.GetInt ("totalCoins")).ToString();
		// Clears the chosen car on every menu load, so Car1 to Car4 must set it again before a
		// level starts.
		PlayerPrefs.SetInt ("Car1", 0);
		Time.timeScale = 1;
		soundOnBtn.SetActive (false);
		soundOffBtn.SetActive (false);

		// The sound buttons mirror AudioListener.pause, which this menu uses for muting rather
		// than the "Sound" preference.
		if (!AudioListener.pause) {
			soundOnBtn.SetActive (true);
		} else {
			soundOffBtn.SetActive (true);

		}


		// A stored value of 3 makes buttons 0, 1 and 2 interactable. The Length check stops a
		// value above the button count, such as 10 from UnlockAll, from indexing past the array.
		int max = PlayerPrefs.GetInt ("Mode1LevelUnlocked");
		for(int i=0;i<max && i<Mode1Button.Length;i++)
		{
			Mode1Button [i].interactable = true;


		}
		GameManager.Instance.Vol (0.5f);
		OnVehicle (true, false, false, false);

    }


	public void OnBack()
	{
		checkPointModePanel.SetActive (false);
		selectJeebPanel.SetActive (true);
	}

	public void BackFromVeh()
	{
		selectJeebPanel.SetActive (false);
		mainPanel.SetActive(true);
	}

    public void OnSound()
    {
        if (!AudioListener.pause)
        {
            AudioListener.pause = true;
			soundOnBtn.SetActive (false);
			soundOffBtn.SetActive (true);
        }
    }

	public void CoinsNotEnoughPanelOffBtn()
	{
		coinsNotEnoughPanel.SetActive (false);
	}

	/// <summary>
	/// The price check comes first, and coins are deducted only while Car2Buy is "No". For example,
	/// 600 coins with car 2 unbought leave 100 and set Car2Buy to "Yes".
	/// </summary>
	public void CarBuy2()
	{
		if (PlayerPrefs.GetInt ("totalCoins") >= 500) {
			car2Btn.SetActive (true);
			carBuy2.SetActive (false);
			car2Price.SetActive (false);
			if (PlayerPrefs.GetString ("Car2Buy").Equals ("No")) {
				PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") - 500);
				totalCoins.text = (PlayerPrefs.GetInt ("totalCoins")).ToString ();
				PlayerPrefs.SetString ("Car2Buy", "Yes");
			}
		}else
			coinsNotEnoughPanel.SetActive (true);
	}

	/// <summary>
	/// Same pattern as CarBuy2, at a price of 1000.
	/// </summary>
	public void CarBuy3()
	{
		if (PlayerPrefs.GetInt ("totalCoins") >= 1000) {
			car3Btn.SetActive (true);
			carBuy3.SetActive (false);
			car3Price.SetActive (false);
			if (PlayerPrefs.GetString ("Car3Buy").Equals ("No")) {
				PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") - 1000);
				totalCoins.text = (PlayerPrefs.GetInt ("totalCoins")).ToString ();
				PlayerPrefs.SetString ("Car3Buy", "Yes");
			}
		}else
			coinsNotEnoughPanel.SetActive (true);
	}

	/// <summary>
	/// Same pattern as CarBuy2, at a price of 1500.
	/// </summary>
	public void CarBuy4()
	{
		if (PlayerPrefs.GetInt ("totalCoins") >= 1500) {
			car4Btn.SetActive (true);
			carBuy4.SetActive (false);
			car4Price.SetActive (false);
			if (PlayerPrefs.GetString ("Car4Buy").Equals ("No")) {
				PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") - 1500);
				totalCoins.text = (PlayerPrefs.GetInt ("totalCoins")).ToString ();
				PlayerPrefs.SetString ("Car4Buy", "Yes");
			}
		}else
			coinsNotEnoughPanel.SetActive (true);
	}

	/// <summary>
	/// Car1 to Car4 store 1 to 4 under the "Car1" key, which LookAt reads to pick which car to
	/// follow, and then open the level panel.
	/// </summary>
	public void Car1()
	{
		PlayerPrefs.SetInt ("Car1", 1);
		checkPointModePanel.SetActive (true);
		selectJeebPanel.SetActive (false);
	}

	public void Car2()
	{
		PlayerPrefs.SetInt ("Car1", 2);
		Debug.Log (PlayerPrefs.GetInt ("Car1"));
		checkPointModePanel.SetActive (true);
		selectJeebPanel.SetActive (false);

	}

	public void Car3()
	{
		PlayerPrefs.SetInt ("Car1", 3);
		checkPointModePanel.SetActive (true);
		selectJeebPanel.SetActive (false);

	}

	public void Car4()
	{
		PlayerPrefs.SetInt ("Car1", 4);
		checkPointModePanel.SetActive (true);
		selectJeebPanel.SetActive (false);
	}
    public void OffSound()
    {
        if (AudioListener.pause)
        {
            AudioListener.pause = false;
			soundOnBtn.SetActive (true);
			soundOffBtn.SetActive (false);
        }
    }

	/// <summary>
	/// Each Vn and Cn pair is shown or hidden together; every call here passes exactly one true.
	/// </summary>
	void OnVehicle(bool v1, bool v2, bool v3, bool v4)
	{
		V1.SetActive (v1);
		C1.SetActive (v1);
		V2.SetActive (v2);
		C2.SetActive (v2);
		V3.SetActive (v3);
		C3.SetActive (v3);
		V4.SetActive (v4);
		C4.SetActive (v4);
	}
	public void WatchAd()
	{
        AdsManager.Instance.ShowRewardedVideoAd();
    }

	/// <summary>
	/// Any argument other than "Rewarded" shows the not-available text; "Rewarded" turns 200 coins
	/// into 275, for example. WaitForSecondsRealtime lets the panel close after 3 seconds even
	/// while Time.timeScale is lowered.
	/// </summary>
	public IEnumerator CoinsRewardedByAdOrNot(string rewardedornot)
	{
		if (rewardedornot.Equals ("Rewarded")) {
			PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 75);
			totalCoins.text = (PlayerPrefs.GetInt ("totalCoins")).ToString ();
			RewardedByAdOrNotText.text = "75 coins rewarded";
		} else {
			RewardedByAdOrNotText.text = "video is not\navailable";
		}
		RewardedByAdOrNotPanel.SetActive (true);
		yield return new WaitForSecondsRealtime (3);
		RewardedByAdOrNotPanel.SetActive (false);
	}
	/// <summary>
	/// Moves from page 1 to page 2. Car2Buy decides whether the select button or the buy button and
	/// price appear; a value other than "Yes" or "No" leaves both hidden states as they were.
	/// </summary>
	public void FwdBtn_1()
	{
		fwdBtn1.SetActive (false);
		fwdBtn2.SetActive (true);
		backBtn1.SetActive (false);
		backBtn2.SetActive (true);

		img1.SetActive (false);
		car1Btn.SetActive (false);
		img2.SetActive (true);
		OnVehicle (false, true, false, false);

		if (PlayerPrefs.GetString ("Car2Buy").Equals ("Yes")) {
			car2Btn.SetActive (true);
			carBuy2.SetActive (false);
			car2Price.SetActive (false);
		} else if(PlayerPrefs.GetString ("Car2Buy").Equals ("No")) {
			carBuy2.SetActive (true);
			car2Price.SetActive (true);
		}
	}

	/// <summary>
	/// Also hides the prices of cars 2 and 4, so only the current page's price can show.
	/// </summary>
	public void FwdBtn_2()
	{
		fwdBtn2.SetActive (false);
		fwdBtn3.SetActive (true);
		backBtn2.SetActive (false);
		backBtn3.SetActive (true);

		img2.SetActive (false);
		car2Btn.SetActive (false);
		img3.SetActive (true);

		car2Price.SetActive (false);
		car4Price.SetActive (false);
		OnVehicle (false, false, true, false);

		if (PlayerPrefs.GetString ("Car3Buy").Equals ("Yes")) {
			car3Btn.SetActive (true);
			carBuy3.SetActive (false);
			car3Price.SetActive (false);
		} else if(PlayerPrefs.GetString ("Car3Buy").Equals ("No")) {
			car3Btn.SetActive (false);
			carBuy3.SetActive (true);
			car3Price.SetActive (true);
		}
	}

	/// <summary>
	/// Also hides the prices of cars 2 and 3 before showing car 4's select or buy state.
	/// </summary>
	public void FwdBtn_3()
	{
		fwdBtn3.SetActive (false);
		fwdBtn4.SetActive (true);
		backBtn3.SetActive (false);
		backBtn4.SetActive (true);

		img3.SetActive (false);
		car3Btn.SetActive (false);
		img4.SetActive (true);
		car3Price.SetActive (false);
		car2Price.SetActive (false);
		OnVehicle (false, false, false, true);
		if (PlayerPrefs.GetString ("Car4Buy").Equals ("Yes")) {
			car4Btn.SetActive (true);
			carBuy4.SetActive (false);
			car4Price.SetActive (false);
		} else if(PlayerPrefs.GetString ("Car4Buy").Equals ("No")) {
			car4Btn.SetActive (false);
			carBuy4.SetActive (true);
			car4Price.SetActive (true);
		}
	}

	/// <summary>
	/// BackBtn_n returns from page n to page n-1. This one hides every price, because car 1 has
	/// none.
	/// </summary>
	public void BackBtn_2()
	{
		fwdBtn1.SetActive (true);
		fwdBtn2.SetActive (false);
		backBtn1.SetActive (true);
		backBtn2.SetActive (false);

		img1.SetActive (true);
		car1Btn.SetActive (true);
		carBuy2.SetActive (false);
		img2.SetActive (false);
		car2Btn.SetActive (false);

		car2Price.SetActive (false);
		car3Price.SetActive (false);
		car4Price.SetActive (false);

		OnVehicle (true, false, false, false);
	}

	public void BackBtn_3()
	{
		fwdBtn2.SetActive (true);
		fwdBtn3.SetActive (false);
		backBtn2.SetActive (true);
		backBtn3.SetActive (false);

		img2.SetActive (true);
		car3Price.SetActive (false);
		car4Price.SetActive (false);
		img3.SetActive (false);

		OnVehicle (false, true, false, false);
		if (PlayerPrefs.GetString ("Car2Buy").Equals ("Yes")) {
			car2Btn.SetActive (true);
			car2Price.SetActive (false);
		} else if(PlayerPrefs.GetString ("Car2Buy").Equals ("No")) {
			carBuy2.SetActive (true);
			car2Price.SetActive (true);
		}
	}

	public void BackBtn_4()
	{
		fwdBtn3.SetActive (true);
		fwdBtn4.SetActive (false);
		backBtn3.SetActive (true);
		backBtn4.SetActive (false);

		img3.SetActive (true);
		img4.SetActive (false);
		car4Price.SetActive (false);
		car2Price.SetActive (false);

		OnVehicle (false, false, true, false);
		if (PlayerPrefs.GetString ("Car3Buy").Equals ("Yes")) {
			car3Btn.SetActive (true);
			car3Price.SetActive (false);
		} else if(PlayerPrefs.GetString ("Car3Buy").Equals ("No")) {
			carBuy3.SetActive (true);
			car3Price.SetActive (true);
		}

	}

	public void OnPlay()
	{
		mainPanel.SetActive (false);
		selectJeebPanel.SetActive (true);
	}

	public void CheckPointMode()
	{
		mainPanel.SetActive (false);
		checkPointModePanel.SetActive( true);
	}

	public void rateUs()
	{
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.examplegamemaker.desert.safari");
	}

	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}

	public void OnDrive()
	{
		mainPanel.SetActive (false);
	}

	/// <summary>
	/// Level buttons pass their number. The mode and level go into GameManager statics, which
	/// survive the scene change, and CheckPointsScript reads CurrentLevel when unlocking.
	/// Time.timeScale is reset because a completed level leaves it near zero.
	/// </summary>
	public void Mode1LevelSelected(int levelnumber)
	{
		GameManager.currentMode = "Mode1";
		GameManager.CurrentLevel = levelnumber;
		Time.timeScale = 1;
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene ("desert");
	}

	/// <summary>
	/// From the tenth tap on, each tap sets both unlock counts to 10.
	/// </summary>
	public void UnlockAll()
	{
		unlockAllTaps++;
		if (unlockAllTaps >= 10) {
			PlayerPrefs.SetInt ("Mode1LevelUnlocked", 10);
			PlayerPrefs.SetInt ("Mode2LevelUnlocked", 10);
		}
	}


	public void OverAllCurrentLevel(int level)
	{
		GameManager.OverallLevel = level;
	}
}
