// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardedAd (outside library GoogleMobileAds.Api): loads at once; Show rewards unless StandInGoogleAds.watched is false.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd : StandInRewardedAd
    {
        public RewardedAd(string adUnitId)
        {
        }

        /// <summary>A field, not an event: the game assigns it with `=`.</summary>
        public EventHandler<Reward> OnUserEarnedReward;

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        /// <summary>Called by Show when the ad is watched.</summary>
        protected override EventHandler<Reward> RewardHandler
        {
            get { return OnUserEarnedReward; }
        }
    }
}
