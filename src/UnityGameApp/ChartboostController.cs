/*
 * Adapts the SDK's static interstitial calls to IAdvertisementController. RequestInterstitial
 * caches an ad at the default location and hooks the SDK's close and fail callbacks, which raise
 * AdClosed and AdFailedToLoad. When ShowInterstitial has nothing to show, it raises AdClosed
 * itself, so a caller waiting on the close always hears back.
 */
using System;
using UnityEngine;

namespace UnityGameApp
{
    public class ChartboostController : IAdvertisementController
    {

        /// <summary>
        /// The empty delegate initializers let both events be raised with no null check, even when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler<EventArgs> AdClosed = delegate { };

        public event EventHandler<EventArgs> AdFailedToLoad = delegate { };

        public void DestroyInterstitial()
        {

        }

        private void ChartboostCloseInterstitial(ChartboostSDK.CBLocation location)
        {
            GameManager.instance.AddToLog("ChartboostCloseInterstitial");
            AdClosed(this, new EventArgs());
        }

        private void ChartboostFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
        {
            GameManager.instance.AddToLog("ChartboostCloseInterstitial: " + error.ToString());
            AdFailedToLoad(this, new EventArgs());
            // After a failure another ad is cached at once, so a later ShowInterstitial may find
            // one.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }

        /// <summary>
        /// Returns true only when an ad was shown; AdClosed then comes later from the SDK's close
        /// callback. In every other case AdClosed is raised before false is returned.
        /// </summary>
        public bool ShowInterstitial()
        {
            try
            {
                if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
                {
                    GameManager.instance.AddToLog("hasInterstitial true: ");
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                    return true;
                }
                else
                {
                    GameManager.instance.AddToLog("hasInterstitial false: ");
                    // Requests one for the next call, since nothing was ready this time.
                    RequestInterstitial();
                    AdClosed(this, new EventArgs());
                }
            }
            catch
            {
                // Any SDK exception is treated like a closed ad, so the caller is not left
                // waiting.
                AdClosed(this, new EventArgs());

            }

            return false;
        }

        /// <summary>
        /// The handlers are attached once, however often this is called.
        /// </summary>
        public void RequestInterstitial()
        {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            // Removing a handler that is not attached does nothing, so the first call is handled
            // the same as later ones.
            ChartboostSDK.Chartboost.didFailToLoadInterstitial -= ChartboostFailToLoadInterstitial;
            ChartboostSDK.Chartboost.didFailToLoadInterstitial += ChartboostFailToLoadInterstitial;
            ChartboostSDK.Chartboost.didCloseInterstitial -= ChartboostCloseInterstitial;
            ChartboostSDK.Chartboost.didCloseInterstitial += ChartboostCloseInterstitial;
        }
    }
}
