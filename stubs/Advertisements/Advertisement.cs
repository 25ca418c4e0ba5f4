// Stand-in for Unity Ads 3.x (outside library UnityEngine.Advertisements): ads are "shown" at once and report StandInAds.result (later, if a test holds them open).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        /// <summary>Called with the result when the ad closes.</summary>
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>True after Initialize.</summary>
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
        }

        /// <summary>Every placement is ready once the SDK is initialized.</summary>
        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        /// <summary>Plays nothing and reports StandInAds.result to the options' callback (later, while a test holds the ad open).</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            StandInAds.close = () => showOptions?.resultCallback?.Invoke(StandInAds.result);
            if (!StandInAds.holdOpen)
            {
                StandInAds.close();
            }
        }
    }

    /// <summary>Not part of Unity Ads: the outcome the stand-in reports for every shown ad. Only tests set it.</summary>
    public static class StandInAds
    {
        /// <summary>Finished = the ad was watched to the end (default); tests may set Skipped or Failed.</summary>
        public static ShowResult result = ShowResult.Finished;

        /// <summary>Set by a test to keep a shown ad open, as a real one is after Show returns: its result comes when the test calls close.</summary>
        public static bool holdOpen;

        /// <summary>Reports the last shown ad's result.</summary>
        public static Action close;
    }
}
