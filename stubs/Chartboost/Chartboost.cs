// Stand-in for the Chartboost SDK's interstitials: caching succeeds on the next frame unless the
// network is set to no fill, when the fail event fires instead; showing a cached ad prints it and
// fires the close event at once, and the ad stays cached as the SDK's auto-cache keeps it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        private static readonly HashSet<CBLocation> _cached = new HashSet<CBLocation>();

        /// <summary>
        /// Set by a test or the host: every cache request then fails.
        /// </summary>
        public static bool NoFill;

        public static event Action<CBLocation> didCloseInterstitial;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

        public static void cacheInterstitial(CBLocation location)
        {
            Engine.Post(() =>
            {
                if (NoFill)
                {
                    didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
                }
                else
                {
                    _cached.Add(location);
                }
            });
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return _cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!_cached.Contains(location))
            {
                return;
            }
            Engine.Print("Ad shown: Chartboost interstitial at " + location);
            Engine.Print("Ad closed");
            didCloseInterstitial?.Invoke(location);
        }

        internal static void Reset()
        {
            _cached.Clear();
            NoFill = false;
            didCloseInterstitial = null;
            didFailToLoadInterstitial = null;
        }
    }
}
