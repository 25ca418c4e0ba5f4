// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardBasedVideoAd singleton (outside library GoogleMobileAds.Api): loads at once (or fails, StandInGoogleAds.loads); Show rewards unless StandInGoogleAds.watched is false.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd : StandInRewardedAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public event EventHandler<Reward> OnAdRewarded;

        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request, string adUnitId)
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
            get { return OnAdRewarded; }
        }
    }
}
