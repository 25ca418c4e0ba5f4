// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardedAd (outside library GoogleMobileAds.Api): loads at once (or fails, StandInGoogleAds.loads); Show rewards unless StandInGoogleAds.watched is false.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedAd : StandInRewardedAd
    {
        public RewardedAd(string adUnitId)
        {
        }

        public event EventHandler<Reward> OnUserEarnedReward;

        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        /// <summary>Called by Load when the load fails.</summary>
        protected override EventHandler<AdErrorEventArgs> FailedHandler
        {
            get { return OnAdFailedToLoad; }
        }

        /// <summary>Called by Show when the ad is watched.</summary>
        protected override EventHandler<Reward> RewardHandler
        {
            get { return OnUserEarnedReward; }
        }
    }
}
