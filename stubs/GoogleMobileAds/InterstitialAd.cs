// Stand-in for Google Mobile Ads' InterstitialAd: loading succeeds on the next frame unless the
// network is set to no fill, when OnAdFailedToLoad fires instead; showing a loaded ad prints it
// and fires OnAdClosed at once, and the ad is used up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string _adUnitId;
        private bool _loaded;

        /// <summary>
        /// Set by a test or the host: every load then fails.
        /// </summary>
        public static bool NoFill;

        public InterstitialAd(string adUnitId)
        {
            _adUnitId = adUnitId;
        }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            Engine.Post(() =>
            {
                if (NoFill)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                }
                else
                {
                    _loaded = true;
                }
            });
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            if (!_loaded)
            {
                return;
            }
            _loaded = false;
            Engine.Print("Ad shown: AdMob interstitial " + _adUnitId);
            Engine.Print("Ad closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            _loaded = false;
        }
    }
}
