/*
 * Reports game events through Unity's Social API. It marks achievements complete and posts world
 * clear times to leaderboards, turning a game key into a platform ID string in each case. A report
 * is sent only if the local user is authenticated; otherwise it is dropped. The two UI methods
 * either open the achievement or leaderboard view or, when the user isn't signed in, start
 * SocialManager's sign-in.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialReportInfo
{
    public static void Progress_ClearAchievement(int achivementKey)
    {
        if (Social.localUser.authenticated) {
            // Progress 100.0 reports the achievement as fully complete. The callback is null, so
            // success or failure isn't observed.
            Social.ReportProgress(Get_ChapterAchievementString(achivementKey), 100.0f, null);
        }
    }

    private static string Get_ChapterAchievementString(int achevementKey)
    {
        // A key that isn't listed gives string.Empty, and that value is still passed to
        // ReportProgress.
        switch (achevementKey) {
            case 500000010:
                return "YOUR_ACHIEVEMENT_ID_01";

            case 500000062:
                return "YOUR_ACHIEVEMENT_ID_02";

            case 500000045:
                return "YOUR_ACHIEVEMENT_ID_03";

            case 500000047:
                return "YOUR_ACHIEVEMENT_ID_04";

            case 500000031:
                return "YOUR_ACHIEVEMENT_ID_05";

            case 500000036:
                return "YOUR_ACHIEVEMENT_ID_06";

            case 500000001:
                return "YOUR_ACHIEVEMENT_ID_07";

            case 500000002:
                return "YOUR_ACHIEVEMENT_ID_08";

            case 500000003:
                return "YOUR_ACHIEVEMENT_ID_09";

            default:
                return string.Empty;
        }
    }

    public static void Progress_WorldClearReport(long time, int world)
    {
        // This log line is written even when the user isn't authenticated and nothing is sent.
        Debug.Log("Regist Score To ReaderBoard");
        if (Social.localUser.authenticated) {
            // The time is passed as the leaderboard score as it is, and the callback is null, so
            // the result isn't observed.
            Social.ReportScore(time, Get_WorldLeaderBoard(world), null);
        }
    }

    private static string Get_WorldLeaderBoard(int worldIndex)
    {
        // World keys 29000001 to 29000028 map to the IDs in reverse order: 29000028 gives _01 and
        // 29000001 gives _28.
        switch (worldIndex) {
            case 29000028:
                return "YOUR_LEADERBOARD_ID_01";

            case 29000027:
                return "YOUR_LEADERBOARD_ID_02";

            case 29000026:
                return "YOUR_LEADERBOARD_ID_03";

            case 29000025:
                return "YOUR_LEADERBOARD_ID_04";

            case 29000024:
                return "YOUR_LEADERBOARD_ID_05";

            case 29000023:
                return "YOUR_LEADERBOARD_ID_06";

            case 29000022:
                return "YOUR_LEADERBOARD_ID_07";

            case 29000021:
                return "YOUR_LEADERBOARD_ID_08";

            case 29000020:
                return "YOUR_LEADERBOARD_ID_09";

            case 29000019:
                return "YOUR_LEADERBOARD_ID_10";

            case 29000018:
                return "YOUR_LEADERBOARD_ID_11";

            case 29000017:
                return "YOUR_LEADERBOARD_ID_12";

            case 29000016:
                return "YOUR_LEADERBOARD_ID_13";

            case 29000015:
                return "YOUR_LEADERBOARD_ID_14";

            case 29000014:
                return "YOUR_LEADERBOARD_ID_15";

            case 29000013:
                return "YOUR_LEADERBOARD_ID_16";

            case 29000012:
                return "YOUR_LEADERBOARD_ID_17";

            case 29000011:
                return "YOUR_LEADERBOARD_ID_18";

            case 29000010:
                return "YOUR_LEADERBOARD_ID_19";

            case 29000009:
                return "YOUR_LEADERBOARD_ID_20";

            case 29000008:
                return "YOUR_LEADERBOARD_ID_21";

            case 29000007:
                return "YOUR_LEADERBOARD_ID_22";

            case 29000006:
                return "YOUR_LEADERBOARD_ID_23";

            case 29000005:
                return "YOUR_LEADERBOARD_ID_24";

            case 29000004:
                return "YOUR_LEADERBOARD_ID_25";

            case 29000003:
                return "YOUR_LEADERBOARD_ID_26";

            case 29000002:
                return "YOUR_LEADERBOARD_ID_27";

            case 29000001:
                return "YOUR_LEADERBOARD_ID_28";

            // An unlisted world key falls back to the first leaderboard ID, the same one used for
            // 29000028.
            default:
                return "YOUR_LEADERBOARD_ID_01";
        }
    }

    /// <summary>
    /// If the user is logged with google play api will open the achievements list view.
    /// If not, the sign in is started.
    /// </summary>
    public static void Progress_ShowAchievementsUI()
    {
        // This method doesn't open the achievement view after it starts sign-in, so a second call
        // is needed once the user is signed in.
        if (!Social.localUser.authenticated) {
            SocialManager.Instance.Progress_SignIn();
        } else {
            Debug.Log("Show Achievement");
            if (Social.localUser.authenticated) {
                Social.ShowAchievementsUI();
            }
        }
    }

    /// <summary>
    /// If the user is logged with google play api will open the leaderboards list view.
    /// If not, the sign in is started.
    /// </summary>
    public static void Progress_ShowLeaderboardUI()
    {
        // This method doesn't open the leaderboard view after it starts sign-in.
        if (!Social.localUser.authenticated) {
            SocialManager.Instance.Progress_SignIn();
        } else {
            Debug.Log("Show Leaderboard");
            if (Social.localUser.authenticated) {
                Social.ShowLeaderboardUI();
            }
        }
    }
}
