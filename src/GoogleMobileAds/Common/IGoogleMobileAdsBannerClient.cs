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
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create a banner view.
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                GoogleMobileAds.Api.AdPosition position);

        // Load an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Show BannerView.
        void ShowBannerView();

        // Hide BannerView.
        void HideBannerView();

        // Destroy a banner view.
        void DestroyBannerView();
    }
}
#endif  // UNITY_ANDROID || UNITY_IOS
