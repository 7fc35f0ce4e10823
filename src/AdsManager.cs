/*
 * Shows ads for the whole game: a banner, an interstitial and a rewarded video from Google Mobile
 * Ads, with Unity Ads as the backup when no Google ad is loaded. One persistent instance does the
 * setup in Awake. It creates the banner picked by the two inspector enums, loads an interstitial,
 * initialises Unity Ads, then registers and loads the rewarded video. When either network grants a
 * reward, the code sets GameManager.AdWatched and starts a coroutine on the scene's mainMenu,
 * which adds the coins and shows a message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.Events;


public class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Backing field for the singleton; Awake fills it from the first instance and destroys any
	/// later copy.
	/// </summary>
	private static AdsManager instance = null;

	/// <summary>
	/// Ad unit identifiers for each format and the Unity Ads game ID come from the inspector, so an
	/// instance created by the Instance getter has no inspector values for them.
	/// </summary>
	[SerializeField]
	private string BannerAdId;
	[SerializeField]
	private string InterstitialAdId;
	[SerializeField]
	private string RewardedVideoId;
	[SerializeField]
	private string UnityAdId;

	/// <summary>
	/// Banner_Size and Banner_Position together pick which of the four Show methods Awake calls.
	/// </summary>
	public enum BannerSize { Smart, Simple }
	public BannerSize Banner_Size;

	public enum BannerAt { Top, Bottom }
	public BannerAt Banner_Position;

	/// <summary>
	/// Only one banner exists at a time, because every Init method replaces this reference.
	/// </summary>
	private BannerView AdmobBanner;
	private InterstitialAd AdmobInterstitial;

	private NativeExpressAdView NativeSmallView, NativeLargeView;
    /// <summary>
    /// Holds the plugin's shared rewarded-video object; Awake adds the handlers to it once.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;


	/// <summary>
	/// Returns the live instance, or adds this component to a new GameObject. Awake runs during
	/// AddComponent, finds no instance yet and registers the new object, and then the getter stores
	/// the same reference.
	/// </summary>
	public static AdsManager Instance
	{
		get
		{
			if (instance == null) {
				instance = new GameObject ("AdsManager").AddComponent<AdsManager> ();
			}
			return instance;
		}


	}


	void Awake()
	{
		// A second AdsManager, such as one in a scene that is loaded again, destroys itself before
		// it can create another banner or add the rewarded handlers a second time.
		if (instance) {
			DestroyImmediate (gameObject);
			return;
			
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);

		}
		// The four branches cover every pair of enum values, so exactly one banner is created and
		// shown at start.
		if(Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Top)
		{
			Debug.Log ("Simple top");
			ShowBannerAtTop();
		}
		else if(Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Bottom)
		{
			Debug.Log ("Simple Bottom");
			ShowBannerAtBottom();
		}
		else if(Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Top)
		{
			Debug.Log ("smart top");
			ShowSmartBannerAtTop();
		}
		else if(Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Bottom)
		{
			Debug.Log ("smart Bottom");
			ShowSmartBannerAtBottom();
		}
		// The interstitial is requested now, so ShowInterstitial finds it loaded if that request
		// has finished.
		InitInterstitial ();
        InitUnity();


        //// Rewarded Video Team
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts playing.
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
		// Loads the first rewarded video; after this, ShowRewardedVideoAd requests another only
		// when it finds none loaded.
		RequestRewardBasedVideo();

        ///// team ends
    }


	/// <summary>
	/// Each Init method destroys the banner made before it and makes a new BannerView.
	/// </summary>
	public void InitSmartBannerAtTop()
	{
		if (AdmobBanner != null) AdmobBanner.Destroy ();
		AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		AdmobBanner.LoadAd (request);
	}

	public void InitSmartBannerAtBottom()
	{
		if (AdmobBanner != null) AdmobBanner.Destroy ();
		AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		AdmobBanner.LoadAd (request);
	}

	public void InitBannerAtTop()
	{
		if (AdmobBanner != null) AdmobBanner.Destroy ();
		AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		AdmobBanner.LoadAd (request);
	}

	public void InitBannerAtBottom()
	{
		if (AdmobBanner != null) AdmobBanner.Destroy ();
		AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		AdmobBanner.LoadAd (request);
	}

	/// <summary>
	/// Each Show method builds a fresh banner through its Init method, so calling a different one
	/// replaces the banner's size or position.
	/// </summary>
	public void ShowSmartBannerAtTop()
	{
		InitSmartBannerAtTop();
		AdmobBanner.Show ();
	}

	public void ShowSmartBannerAtBottom()
	{
		InitSmartBannerAtBottom();
		AdmobBanner.Show ();
	}

	public void ShowBannerAtTop()
	{
		InitBannerAtTop();
		AdmobBanner.Show ();
	}

	public void ShowBannerAtBottom()
	{
		InitBannerAtBottom();
		AdmobBanner.Show ();
	}

	public void HideBanner()
	{
		AdmobBanner.Hide ();
	}


	//////// Interstitial Ads Starts

	public void InitInterstitial()
	{
		// The old interstitial is destroyed before a new request, because each InterstitialAd
		// object is loaded once here and then replaced rather than reloaded.
		if (AdmobInterstitial != null) AdmobInterstitial.Destroy ();
		AdmobInterstitial = new InterstitialAd (InterstitialAdId);
		AdRequest request = new AdRequest.Builder().Build();
		AdmobInterstitial.LoadAd (request);

	}
	public void ShowInterstitial()
	{
		// Fallback order: show the loaded Google interstitial. Otherwise request a new one for the
		// next call and show a Unity Ads video if one is ready. If neither is ready, nothing is
		// shown.
		if (AdmobInterstitial.IsLoaded ()) {
			AdmobInterstitial.Show ();
		} else {
			InitInterstitial ();
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
		}
	}

	/////// Interstitial Ends


	////// Rewarded Video team starts here


    private void RequestRewardBasedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, RewardedVideoId);
    }

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
	}

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    /// <summary>
    /// The reward type and amount are only logged; the coins come from mainMenu's coroutine, so the
    /// reward set on the ad unit does not change the payout.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("User rewarded with: " + amount.ToString() + " " + type);
		mainMenu main = (mainMenu)FindObjectOfType(typeof(mainMenu));
		GameManager.AdWatched = true;
		// The coroutine is started by name, so renaming CoinsRewardedByAdOrNot or changing its string
		// parameter breaks it without any compile error.
		main.StartCoroutine ("CoinsRewardedByAdOrNot", "Rewarded");

	}

    public void ShowRewardedVideoAd()
    {
        // Same fallback pattern as ShowInterstitial: a new Google video is requested for later,
        // and a Unity Ads rewarded video is started now.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
			RequestRewardBasedVideo();
			ShowUnityRewardedAd ();
        }
    }
    
    ///// Rewarded Team Ends here ////




	//////////// Unity Ad starts here ///////


	public event EventHandler<EventArgs> OnAdLoaded;
	public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
	public event EventHandler<EventArgs> OnAdOpening;
	public event EventHandler<EventArgs> OnAdStarted;
	public event EventHandler<EventArgs> OnAdClosed;
	public event EventHandler<Reward> OnAdRewarded;
	public event EventHandler<EventArgs> OnAdLeavingApplication;


	/// <summary>
	/// The isInitialized check makes a repeated call do nothing.
	/// </summary>
	public void InitUnity()
	{
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize (UnityAdId);
		}
	}

	/// <summary>
	/// Tries the networks in reverse order to ShowInterstitial, Unity Ads first. Unlike that
	/// method, it requests no new interstitial when neither is ready.
	/// </summary>
	public void ShowUnityAd()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}else if(AdmobInterstitial.IsLoaded())
		{
			AdmobInterstitial.Show ();
		}
	}

	////// rewarded video from UnityAds

	public void ShowUnityRewardedAd()
	{
		// HandleShowResult receives the outcome; "rewardedVideo" must match a placement ID
		// configured for this Unity Ads game.
		ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show("rewardedVideo", options);
	}

	/// <summary>
	/// Only Finished grants coins. Skipped and Failed both clear GameManager.AdWatched and pass
	/// "NotRewarded", which makes mainMenu show its not-available text.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		mainMenu main = (mainMenu)FindObjectOfType(typeof(mainMenu));
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			GameManager.AdWatched = true;
			main.StartCoroutine ("CoinsRewardedByAdOrNot", "Rewarded");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			GameManager.AdWatched = false;
			main.StartCoroutine ("CoinsRewardedByAdOrNot", "NotRewarded");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			GameManager.AdWatched = false;
			main.StartCoroutine ("CoinsRewardedByAdOrNot", "NotRewarded");
			break;
		}
	}
	////// Unity Ad ends




}
