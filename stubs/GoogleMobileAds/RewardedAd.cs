// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardedAd (outside library GoogleMobileAds.Api): loads at once; Show rewards unless StandInGoogleAds.watched is false.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        private bool loaded;

        public RewardedAd(string adUnitId)
        {
        }

        /// <summary>A field, not an event: the game assigns it with `=`.</summary>
        public EventHandler<Reward> OnUserEarnedReward;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Uses up the loaded ad; when it is watched, OnUserEarnedReward is called.</summary>
        public void Show()
        {
            if (StandInGoogleAds.Show(ref loaded))
            {
                OnUserEarnedReward?.Invoke(this, new Reward());
            }
        }
    }
}
