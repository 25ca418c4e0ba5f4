// Stand-in for the Google Mobile Ads Unity plugin v3-v5's MobileAds, Reward and the ad outcome switch (outside library GoogleMobileAds.Api).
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

    /// <summary>Not part of the plugin: how shown ads end. Only tests set it.</summary>
    public static class StandInGoogleAds
    {
        /// <summary>True (default): a shown ad is watched to the end and earns the reward; false: skipped or failed, no reward.</summary>
        public static bool watched = true;

        /// <summary>Shows a loaded ad, using it up: true when it is watched and earns the reward.</summary>
        internal static bool Show(ref bool loaded)
        {
            bool shown = loaded;
            loaded = false;
            return shown && watched;
        }
    }
}
