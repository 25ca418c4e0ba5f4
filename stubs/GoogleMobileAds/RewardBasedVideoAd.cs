// Stand-in for the Google Mobile Ads Unity plugin v3-v5's RewardBasedVideoAd singleton (outside library GoogleMobileAds.Api): loads at once; Show rewards unless StandInGoogleAds.watched is false.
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

        /// <summary>A field, not an event: the game assigns it with `=`.</summary>
        public EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load();
        }

        /// <summary>Called by Show when the ad is watched.</summary>
        protected override EventHandler<Reward> RewardHandler
        {
            get { return OnAdRewarded; }
        }
    }
}
