namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Listens for Google mobile ads events and invokes corresponding delegate.
    internal interface IAdListener
    {
        /// <summary>
        /// Each Fire method raises one ad event; only FireAdFailedToLoad carries data, a message
        /// string.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }

    // Defines an interface for clients using Google mobile ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    // Defines an interface for clients using Google mobile ads.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Reports whether an interstitial is ready for ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
