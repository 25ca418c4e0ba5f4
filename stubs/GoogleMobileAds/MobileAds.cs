// Stand-in for the Google Mobile Ads Unity plugin v3-v5's MobileAds, Reward, AdErrorEventArgs, the ad outcome switches and the body the rewarded ads share (outside library GoogleMobileAds.Api).
using System;

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        /// <summary>Nothing to set up: ads are served by the stand-in itself.</summary>
        public static void Initialize(string appId)
        {
        }
    }

    /// <summary>Passed to reward handlers when an ad was watched.</summary>
    public class Reward : EventArgs
    {
    }

    /// <summary>Passed to load failure handlers.</summary>
    public class AdErrorEventArgs : EventArgs
    {
    }

    /// <summary>Not part of the plugin: how shown ads end. Only tests set it.</summary>
    public static class StandInGoogleAds
    {
        /// <summary>True (default): a shown ad is watched to the end and earns the reward; false: skipped or failed, no reward.</summary>
        public static bool watched = true;

        /// <summary>True (default): an ad loads at once; false: its load fails (no network), as OnAdFailedToLoad reports.</summary>
        public static bool loads = true;
    }

    /// <summary>
    /// Not part of the plugin: the body of RewardedAd and RewardBasedVideoAd. The ad loads at once (or fails);
    /// Show uses it up and, when it is watched (StandInGoogleAds.watched), calls the game's reward handler.
    /// </summary>
    public abstract class StandInRewardedAd
    {
        private bool loaded;

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Uses up the loaded ad; when it is watched, <see cref="RewardHandler"/> is called.</summary>
        public void Show()
        {
            bool shown = loaded;
            loaded = false;
            if (shown && StandInGoogleAds.watched)
            {
                RewardHandler?.Invoke(this, new Reward());
            }
        }

        /// <summary>Loads the ad, or, while StandInGoogleAds.loads is false, calls <see cref="FailedHandler"/>.</summary>
        protected void Load()
        {
            if (StandInGoogleAds.loads)
            {
                loaded = true;
            }
            else
            {
                FailedHandler?.Invoke(this, new AdErrorEventArgs());
            }
        }

        /// <summary>The handler the game set for a failed load (OnAdFailedToLoad).</summary>
        protected abstract EventHandler<AdErrorEventArgs> FailedHandler { get; }

        /// <summary>The handler the game set for the reward (OnUserEarnedReward, OnAdRewarded).</summary>
        protected abstract EventHandler<Reward> RewardHandler { get; }
    }
}
