// Stand-in for the ad service (MeldeNor.Advertisement): shows no ad. An ad of a type fetched
// before counts as watched and closed; without one the answer is Failed.
using System;
using System.Collections.Generic;

namespace MeldeNor.Advertisement
{
    public enum AdType
    {
        Rewarded
    }

    public enum AdResult
    {
        Closed,
        Failed
    }

    public class AdManager
    {
        public static AdManager Current = new AdManager();
        readonly HashSet<AdType> _fetched = new HashSet<AdType>();

        public void FetchAd(AdType type)
        {
            _fetched.Add(type);
        }

        public void TryToShowAd(AdType type, int baseChance, Action<AdResult> onResult, float delay, bool skipNextAds)
        {
            onResult(_fetched.Remove(type) ? AdResult.Closed : AdResult.Failed);
        }
    }
}
