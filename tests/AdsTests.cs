using System.Text.RegularExpressions;
using Xunit;

public class AdsTests
{
	[Fact]
	public void OneBannerIsShownAtStartAndHides ()
	{
		Play play = Play.Run ("mainMenu.Car1; level 1; PlayUI.OnHome; AdsManager.HideBanner; AdsManager.ShowBannerAtTop");
		Assert.Single (Regex.Matches (play.Output, "SmartBanner banner at Bottom shown"));
		Assert.Contains ("> AdsManager.HideBanner\nSmartBanner banner at Bottom hidden\n", play.Output);
		Assert.EndsWith ("> AdsManager.ShowBannerAtTop\nSmartBanner banner at Bottom destroyed\nBanner banner at Top shown\n", play.Output);
	}

	[Fact]
	public void InterstitialsFallBackToUnityAds ()
	{
		// A shown Google interstitial stays used up until its next LoadAd, so the second call
		// falls back to Unity Ads and the third finds Google's loaded again.
		Play play = Play.Run ("AdsManager.ShowInterstitial; AdsManager.ShowInterstitial; AdsManager.ShowInterstitial; AdsManager.ShowUnityAd");
		Assert.Contains ("> AdsManager.ShowInterstitial\nGoogle interstitial shown\n> AdsManager.ShowInterstitial\nUnity Ads video shown\n"
			+ "> AdsManager.ShowInterstitial\nGoogle interstitial shown\n> AdsManager.ShowUnityAd\nUnity Ads video shown\n", play.Output);
	}
}
