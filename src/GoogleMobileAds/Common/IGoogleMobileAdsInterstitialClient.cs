#if UNITY_ANDROID || UNITY_IOS
using System;

namespace GoogleMobileAds.Common
{
    // This is an internally used interface that defines the methods which are
    // invoked from GoogleMobileAds precompiled framework into GoogleMobileAds
    // Unity plugin. The implementation of this interface is platform specific.
    // Please note that all dynamic types passed into and returned from the
    // methods below MUST be serializable. More specifically, they must be
    // primitive data types such as int, double, float, or bool. String is the
    // only non-primitive type that is well supported. Do NOT pass non-primitive
    // type even if it is serializable.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Check whether the interstitial ad is loaded.
        bool IsLoaded();

        // Show interstitial on screen.
        void ShowInterstitial();

        // Destroy an interstitial ad.
        void DestroyInterstitial();
    }
}
#endif  // UNITY_ANDROID || UNITY_IOS
