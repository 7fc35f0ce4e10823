/*
 * Controls the player object within a level: it places the object at the spawn point for the
 * current overall level, shows the timer widgets for levels 1 to 15, counts collected coins and
 * passes checkpoint hits on. The coins field lasts only for the session, because PlayUI adds it to
 * the saved totalCoins when a level completes. The on-screen total shows both values combined on
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class player : MonoBehaviour
{
    public GameObject timerImg, timerText;
    /// <summary>
    /// Spawn transforms indexed by OverallLevel - 1, which must fall inside the array.
    /// </summary>
    public Transform[] PlayerLevelPositions;
    public Text totalCoins;
    /// <summary>
    /// Coins picked up in this scene, in steps of 10, and not saved by this class.
    /// </summary>
    public int coins;

    /// <summary>
    /// Placement happens in Awake so the player is in position before Start methods run.
    /// </summary>
    void Awake()
    {
        transform.position = PlayerLevelPositions[GameManager.OverallLevel - 1].position;
        transform.rotation = PlayerLevelPositions[GameManager.OverallLevel - 1].rotation;
    }

    // Use this for initialization
    void Start()
    {
        // Both timer widgets start hidden and are shown again only for levels 1 to 15.
        timerImg.SetActive(false);
        timerText.SetActive(false);
       
        if (GameManager.CurrentLevel == 1)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 2)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }

        if (GameManager.CurrentLevel == 3)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 4)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 5)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 6)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 7)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 8)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 9)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 10)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 11)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 12)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 13)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 14)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
        if (GameManager.CurrentLevel == 15)
        {
            timerImg.SetActive(true);
            timerText.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the saved total plus this session's coins, so 200 saved and 40 picked up reads 240
        // before anything is written back.
        totalCoins.text = (coins + PlayerPrefs.GetInt("totalCoins")).ToString();
    }

    void OnTriggerEnter(Collider col)
    {
        // The coin is deactivated so it cannot be collected twice.
        if (col.CompareTag("Coin"))
        {
            col.gameObject.SetActive(false);
            coins = coins + 10;

        }
        
        if (col.CompareTag("CheckPointTrophy"))
        {
            // The trophy's collider is turned off first so the same checkpoint fires only once;
            // the CheckPointsScript found in the scene then moves on to its next point.
            col.GetComponent<BoxCollider>().enabled = false;
            CheckPointsScript checkPoints = (CheckPointsScript)FindObjectOfType(typeof(CheckPointsScript));
            checkPoints.OnNextPoint();
        }
    }


}
