using System;

namespace UnityGameApp
{
    /// <summary>
    /// One ad network's interstitials. AdClosed also fires when there was no ad to show, so a
    /// screen waiting on it goes on.
    /// </summary>
    public interface IAdvertisementController
    {
        event EventHandler<EventArgs> AdClosed;

        event EventHandler<EventArgs> AdFailedToLoad;

        void RequestInterstitial();

        /// <summary>
        /// True when an ad was shown.
        /// </summary>
        bool ShowInterstitial();

        void DestroyInterstitial();
    }
}
