using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The interstitial ad: loaded at start, and the next one loaded each time one is shown.
/// </summary>
public class AdsControl : MonoBehaviour {
	
	private static AdsControl instance;
	
	public string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	private IGoogleMobileAdsInterstitialClient interstitial;
	
	public static AdsControl Instance 
	{
		get
		{
			return instance;
		}
	}
	
	void Awake () 
	{
		instance = this;
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest());
	}
	
	public void showAds()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.ShowInterstitial();
			interstitial.LoadAd(new AdRequest());
		}
	}
}
