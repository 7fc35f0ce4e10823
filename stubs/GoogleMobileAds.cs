// Stand-in for the Google Mobile Ads plug-in, with no network: an ad whose unit id is not empty
// loads, an empty one fails to load. Showing a loaded ad prints a line (so do hiding and destroying
// a banner), raises the SDK's events in order and uses the ad up until the next LoadAd or Destroy.
// AdFailedToLoadEventArgs stays in src/.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ("Banner"), SmartBanner = new AdSize ("SmartBanner");
		readonly string name;

		AdSize (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class NativeExpressAdView
	{
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class BannerView
	{
		readonly string adUnitId, place;
		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			place = adSize + " banner at " + position;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
		}

		public void Show ()
		{
			Debug.Log (place + (loaded ? " shown" : " not loaded"));
		}

		public void Hide ()
		{
			Debug.Log (place + " hidden");
		}

		public void Destroy ()
		{
			Debug.Log (place + " destroyed");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded) {
				loaded = false;
				Debug.Log ("Google interstitial shown");
			}
		}

		public void Destroy ()
		{
			loaded = false;
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		bool loaded;

		// OnAdLeavingApplication follows a click on the ad, which has no stand-in.
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
			if (loaded)
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("Google rewarded video shown");
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdStarted?.Invoke (this, EventArgs.Empty);
			OnAdRewarded?.Invoke (this, new Reward { Type = "Reward", Amount = 1 });
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
