// Stand-in for the Chartboost SDK: interstitials cached per location (ready on a later frame), shown once each.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { MainMenuStart, Static, GameLoopEnd, MainMenuEnd }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        /// <summary>
        /// Caching always succeeds a frame later here, while the real SDK fetches ads online.
        /// </summary>
        public static void cacheInterstitial(CBLocation location)
        {
            Host.Later(() => cached.Add(location));
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
                Debug.Log("Chartboost interstitial: " + location);
        }

        internal static void Reset()
        {
            cached.Clear();
        }
    }
}
