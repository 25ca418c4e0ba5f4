// Stand-in for UnityEngine.Social (outside library): no game service here, so the user is never signed in and reports fail.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly OfflineUser user = new OfflineUser();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>Not signed in: the report is not sent; the callback (if any) gets false.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        /// <summary>Not signed in: the score is not sent; the callback (if any) gets false.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        /// <summary>No platform UI to open.</summary>
        public static void ShowAchievementsUI()
        {
        }

        /// <summary>No platform UI to open.</summary>
        public static void ShowLeaderboardUI()
        {
        }

        /// <summary>The local user when no game service is available.</summary>
        private class OfflineUser : ILocalUser
        {
            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                callback?.Invoke(false);
            }
        }
    }
}
