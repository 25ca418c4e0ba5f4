// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardBasedVideoAd singleton (outside library GoogleMobileAds.Api): loads at once; Show rewards unless StandInGoogleAds.watched is false.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        private bool loaded;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        /// <summary>A field, not an event: the game assigns it with `=`.</summary>
        public EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Uses up the loaded ad; when it is watched, OnAdRewarded is called.</summary>
        public void Show()
        {
            if (StandInGoogleAds.Show(ref loaded))
            {
                OnAdRewarded?.Invoke(this, new Reward());
            }
        }
    }
}
