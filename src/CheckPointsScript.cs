/*
 * Leads the player through an ordered list of checkpoints. One checkpoint is active at a time and
 * the camera's LookAt points at it. Reaching the last one shows the level-complete panel, nearly
 * freezes time and may raise the Mode1 unlock count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class CheckPointsScript: MonoBehaviour {

	public GameObject[] CheckPoints;
	/// <summary>
	/// Index of the active checkpoint; it starts at 0 and only rises.
	/// </summary>
	private int current;
	LookAt lookat;

	// Use this for initialization
	void Awake () {
		lookat = (LookAt)FindObjectOfType (typeof(LookAt));
		CheckPoints [0].SetActive (true);
		lookat.ObjToLookAt (CheckPoints[0]);
	}

	public void OnNextPoint()
	{
		CheckPoints [current].SetActive (false);
		if (CheckPoints.Length == current+1)
		{
			Debug.Log ("in");
			Time.timeScale = 0.0001f;
			PlayUI play = (PlayUI)FindObjectOfType (typeof(PlayUI));
			play.LevelCompletePanel ();
			// The unlock count only grows: finishing level 3 with 5 already unlocked keeps 5.
			if (GameManager.currentMode.Equals ("Mode1") && PlayerPrefs.GetInt ("Mode1LevelUnlocked") < (GameManager.CurrentLevel)+1) {
				PlayerPrefs.SetInt ("Mode1LevelUnlocked", (GameManager.CurrentLevel)+1);
			}

			lookat.StopFollow ();


		}
		else
		{
			current++;
			CheckPoints [current].SetActive (true);
			lookat.ObjToLookAt (CheckPoints[current]);
		}
	}

}
