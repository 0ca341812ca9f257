using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

    // Interface for receiving ad events.
    internal interface IAdListener {
        /// <summary>
        /// Every listener must handle all six ad lifecycle events, because an interface has no
        /// default.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// message carries the failure reason given by the platform.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }

    // Interface for the Google Mobile Ads banner client.
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// Creates the view but loads nothing; LoadAd must follow before there is anything to show.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    // Interface for the Google Mobile Ads interstitial client.
    internal interface IGoogleMobileAdsInterstitialClient {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// ShowInterstitial should be called only once this returns true.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
