using System;
using GoogleMobileAds.Api;

namespace UnityGameApp
{
    public class GoogleAdMobController : IAdvertisementController
    {
        private const string INTERSTITIAL_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

        private InterstitialAd _interstitial;

        public event EventHandler<EventArgs> AdClosed = delegate { };

        public event EventHandler<EventArgs> AdFailedToLoad = delegate { };

        public void DestroyInterstitial()
        {
            if (_interstitial != null)
            {
                _interstitial.Destroy();
            }
        }

        /// <summary>
        /// An interstitial shows only once, so the next one is requested as this one closes.
        /// </summary>
        private void InterstitialClosed(object sender, EventArgs e)
        {
            GameManager.instance.AddToLog("InterstitialClosed");
            AdClosed(this, new EventArgs());
            RequestInterstitial();
        }

        private void InterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs e)
        {
            GameManager.instance.AddToLog("InterstitialFailedToLoad: " + e.Message);
            AdFailedToLoad(this, new EventArgs());
        }

        /// <summary>
        /// Returns true only when a loaded ad was shown; otherwise AdClosed fires at once and a
        /// new ad is requested for the next call.
        /// </summary>
        public bool ShowInterstitial()
        {
            if (_interstitial != null && _interstitial.IsLoaded())
            {
                _interstitial.Show();
                return true;
            }

            RequestInterstitial();
            AdClosed(this, new EventArgs());
            return false;
        }

        public void RequestInterstitial()
        {
            DestroyInterstitial();
            _interstitial = new InterstitialAd(INTERSTITIAL_AD_UNIT_ID);
            _interstitial.OnAdClosed += InterstitialClosed;
            _interstitial.OnAdFailedToLoad += InterstitialFailedToLoad;
            _interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }
}
