// Stand-in for the mobile ad service, which can't be reached here: it contacts nothing. An ad request always
// loads, and showing the interstitial prints a line in place of the ad.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }
}

namespace GoogleMobileAds.Common
{
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		private string adUnitId;
		private bool loaded;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(GoogleMobileAds.Api.AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			System.Console.WriteLine("Ad: interstitial " + adUnitId + " shown");
			loaded = false;
		}

		public void DestroyInterstitial() { loaded = false; }
	}
}
