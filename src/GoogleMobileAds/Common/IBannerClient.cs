using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Unity-to-native interface for a BannerView.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Initializes a banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID.</param>
        /// <param name="adSize">The banner's size.</param>
        /// <param name="position">The position on screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad on the banner view.
        /// </summary>
        /// <param name="request">The ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view on screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Removes the banner from its parent.
        /// </summary>
        void DestroyBannerView();
    }

    /// <summary>
    /// Banner client with native-to-Unity events.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Occurs when an ad request successfully loaded an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs an ad request failed to load an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when a banner view opens.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when a banner view closes.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when a banner view will cause the app to leave the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Initializes a banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID.</param>
        /// <param name="adSize">The banner's size.</param>
        /// <param name="position">The position on screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad on the banner view.
        /// </summary>
        /// <param name="request">The ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view on screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Removes the banner from its parent.
        /// </summary>
        void DestroyBannerView();
    }
}
