using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>J17-J21: the profile popup opened from the home's portrait (achievements, mail, info, statistics,
    /// options) and the platform's achievements and leaderboards.</summary>
    public class ProfileTests
    {
        /// <summary>Into the home with the day's popups closed, then the profile popup opened from the portrait and
        /// its tab opened. Returns the log of the engine's errors.</summary>
        private static StringWriter OpenProfile(string tab)
        {
            StringWriter log = DailyTests.EnterHomeQuiet();
            GameHost.Tap("HomePortrait");
            GameHost.Call("ProfilePopup", tab);
            GameHost.Wait(0.1f);
            return log;
        }

        private static string Text(string path)
        {
            return DailyTests.Text("ProfilePopup/" + path);
        }

        private static GameObject Find(string path)
        {
            return DailyTests.Home("ProfilePopup/" + path);
        }

        /// <summary>J17: each achievement row shows its tier and goal; an unreached goal pays nothing; a reached one
        /// pays the tier's reward once and moves to the next tier's goal.</summary>
        [Fact]
        public void Achievements_ClaimReachedTierOnce()
        {
            StringWriter log = OpenProfile("Button_Achievement");
            CharacterDB db = ItemDB.Get_CharacterDB();
            string row = "profileAchievement/KEY_RACE_1st/";
            Assert.Equal(32, Find("profileAchievement").GetComponentsInChildren<AchievementPrefab>().Length);
            Assert.Equal("Finish 1st 1 times", Text(row + "titleLabel"));
            Assert.Equal("0/1", Text(row + "contentsLabel"));
            Assert.NotNull(Find(row + "blockPanel"));
            int gold = db.Get_FinalGold();
            GameHost.Call("AchievementPrefab@KEY_RACE_1st", "Button_GetReward");
            Assert.Equal(gold, db.Get_FinalGold());

            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_RACE_1st, 1);
            GameHost.Wait(0.1f);
            Assert.NotNull(DailyTests.Home("HomePortrait/newAchievement"));
            GameHost.Call("ProfilePopup", "Button_Achievement");
            Assert.Equal("100.0%", Text(row + "progressLabel"));
            Assert.Null(Find(row + "blockPanel"));
            GameHost.Call("AchievementPrefab@KEY_RACE_1st", "Button_GetReward");
            Assert.Equal(gold + 500, db.Get_FinalGold());
            Assert.Equal(1, db.Get_AchievementRank(E_STATISTICS_KEY.KEY_RACE_1st));
            Assert.Equal("Finish 1st 10 times", Text(row + "titleLabel"));
            Assert.Equal("1/10", Text(row + "contentsLabel"));
            Assert.Equal("X2000", Text(row + "achievementRewardLabel"));
            Assert.Equal("icon-Star_on", Find(row + "Star1").GetComponent<UISprite>().spriteName);
            Assert.NotNull(Find(row + "blockPanel"));
            GameHost.Call("AchievementPrefab@KEY_RACE_1st", "Button_GetReward");
            Assert.Equal(gold + 500, db.Get_FinalGold());

            // Past the last tier's goal at once: the middle tier's claim leaves the last one to claim.
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_RACE_1st, 49);
            GameHost.Call("AchievementPrefab@KEY_RACE_1st", "Button_GetReward");
            Assert.Equal("50/50", Text(row + "contentsLabel"));
            Assert.Null(Find(row + "blockPanel"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>A statistic adds to its parent and on up: an item's part grade counts for the grade and for all
        /// items, and the grade's achievement can then be claimed.</summary>
        [Fact]
        public void Statistic_AddsToItsParents()
        {
            TestRun.NewPlayer();
            CharacterDB db = ItemDB.Get_CharacterDB();
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_ITEM_D_WEAR_OBTAIN, 2);
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_ITEM_D_BIKE_OBTAIN, 1);
            Assert.Equal(3, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_ITEM_D_OBTAIN));
            Assert.Equal(3, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_ITEM_EQUIP_OBTAIN));
            Assert.Equal(2, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_ITEM_D_WEAR_OBTAIN));
            Assert.True(db.Check_AchievementRewarCanObtain(E_STATISTICS_KEY.KEY_ITEM_D_OBTAIN));
            Assert.True(db.Check_NewAchievement());
        }

        /// <summary>J18: the achievements and leaderboard buttons start a sign-in, which is refused; nothing opens.</summary>
        [Fact]
        public void PlatformButtons_TrySignInOnly()
        {
            StringWriter log = DailyTests.EnterHomeQuiet();
            DailyTests.Home("AchievementsButton").GetComponent<UIButton>().CallClick();
            DailyTests.Home("LeaderboardButton").GetComponent<UIButton>().CallClick();
            GameHost.Wait(0.1f);
            Assert.Equal(2, log.ToString().Split('\n').Count(l => l == "Social sign-in: failed"));
            Assert.False(Social.localUser.authenticated);
            Assert.False(HomeScene.Instance.Check_PopupIsActive());
        }

        /// <summary>J19: the mailbox lists the mail; taking an item puts it in the inventory, taking a box puts it in
        /// a slot; with five boxes a box is refused and stays in the mail.</summary>
        [Fact]
        public void MailBox_TakesItemsAndBoxesUpToFive()
        {
            StringWriter log = OpenProfile("Button_Info");
            CharacterDB db = ItemDB.Get_CharacterDB();
            ItemDB.Progress_ObtainMail(42010099, 60002367);
            GameHost.Call("ProfilePopup", "Button_MailBox");
            MailPrefab[] rows = Find("profileMailBox/MailGrid").GetComponentsInChildren<MailPrefab>();
            Assert.Equal(new[] { "Attendance reward", "Grand master reward" }, rows.Select(r => r.transform.Find("mailTitleLabel").GetComponent<UILabel>().text));

            GameHost.Call("MailPrefab", "Button_Get");
            Assert.Equal(10800001, db.Get_RandomBox(0).Get_BoxID());
            GameHost.Call("MailPrefab", "Button_Get");
            Assert.Contains(db.Get_WearItemData().Last(), i => i.itemID == 42010099);
            Assert.Empty(db.Get_MailList());
            Assert.NotNull(Find("profileMailBox/Empty"));

            for (int i = 0; i < 4; i++)
            {
                ItemDB.Process_ObtainRandomBox(10800002);
            }
            ItemDB.Progress_ObtainMail(10800003, 60002311);
            GameHost.Call("ProfilePopup", "Button_MailBox");
            Assert.NotNull(Find("profileMailBox/MailGrid/Mail(Clone)/buttonDisable"));
            Assert.Equal("The box slots are full.", Text("profileMailBox/MailGrid/Mail(Clone)/mailContentsLabel"));
            GameHost.Call("MailPrefab", "Button_Get");
            Assert.Single(db.Get_MailList());
            Assert.Equal(5, db.Get_RandomBoxAmount());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>J20: the info tab shows level, exp, stat gauges, learned skills and the trophy of a beaten boss; the
        /// statistics tab the race totals (the places add up to them), win rate, skills, tasks and best free ride.</summary>
        [Fact]
        public void Profile_ShowsInfoAndStatistics()
        {
            StringWriter log = DailyTests.EnterHomeQuiet();
            CharacterDB db = ItemDB.Get_CharacterDB();
            db.Progress_AddExp(55);
            GameHost.Call("LevelUpPopup", "Button_Close");
            ItemDB.Set_ObtainItem(20900002);
            db.Set_BossClear(TableManager.GetInstance().GetWorldGrandPrixBossData(29000026));
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_RACE_1st, 1);
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_RACE_3rd, 3);
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_SUCCES, 1);
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_SKILL_FAIL, 1);
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_TASK_GYM, 2);
            db.Set_FreeModeRecord(83450);

            GameHost.Tap("HomePortrait");
            Assert.Equal("Lv.02", Text("profileInfo/charLevel"));
            Assert.Equal("55", Text("profileInfo/totalExp"));
            Assert.Equal("[50%]", Text("profileInfo/currentExpPercent"));
            Assert.Equal((db.Get_CharacterStatTableIndex(CHAR_STAT.SPEED) + 40) / 400f, Find("profileInfo/SPEED/characterGage").GetComponent<UISlider>().value);
            Assert.Equal(1f, Find("profileInfo/Skill1/skillSprite").GetComponent<UISprite>().alpha);
            Assert.Equal("Icon_Badge_" + db.skillManager.Get_SkillTier(20900002), Find("profileInfo/Skill1/skillBadgeSprite").GetComponent<UISprite>().spriteName);
            Assert.Equal(0f, Find("profileInfo/Skill0/skillSprite").GetComponent<UISprite>().alpha);
            Assert.Equal("Icon_1_Gold", Find("profileInfo/Trophy0").GetComponent<UISprite>().spriteName);
            Assert.Equal("Icon_2_Disable", Find("profileInfo/Trophy1").GetComponent<UISprite>().spriteName);

            GameHost.Call("ProfilePopup", "Button_Statistics");
            string stats = "profileStatistics/";
            Assert.Equal("4", Text(stats + "statisticsRace/totalCount"));
            Assert.Equal("25.0%", Text(stats + "statisticsRace/winRate"));
            Assert.Equal("2", Text(stats + "statisticsSkill/totalCount"));
            Assert.Equal("50.0%", Text(stats + "statisticsSkill/successCount"));
            Assert.Equal("2", Text(stats + "statisticsTask/gymCount"));
            Assert.Equal("[01:23:45]", Text(stats + "statisticsFreeMode/bestRecord"));
            Assert.Null(Find("profileInfo"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>J21: quality steps within 0-2, the next language changes the texts on screen, sound goes off, and
        /// all three are in the save of the next run.</summary>
        [Fact]
        public void Options_ChangeAndAreSaved()
        {
            OpenProfile("Button_Option");
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.Equal("Medium", Text("profileOption/quilityLabel"));
            GameHost.Call("ProfileOption", "Button_NextQuility");
            GameHost.Call("ProfileOption", "Button_NextQuility");
            Assert.Equal("High", Text("profileOption/quilityLabel"));
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            for (int i = 0; i < 3; i++)
            {
                GameHost.Call("ProfileOption", "Button_PrevQuilty");
            }
            Assert.Equal("Low", Text("profileOption/quilityLabel"));
            Assert.Equal(0, QualitySettings.GetQualityLevel());

            Assert.Equal("English", Text("profileOption/languageLabel"));
            Assert.Equal("Options", Find("OptionTab/Caption").GetComponent<Text>().text);
            GameHost.Call("ProfileOption", "Button_NextLanguage");
            Assert.Equal("한국어", Text("profileOption/languageLabel"));
            Assert.Equal("설정", Find("OptionTab/Caption").GetComponent<Text>().text);

            GameHost.Call("ProfileOption", "Button_SoundOff");
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(Find("profileOption/soundOff").GetComponent<UIToggle>().value);
            Assert.False(Find("profileOption/soundOn").GetComponent<UIToggle>().value);
            AudioListener.volume = 1f;

            TestRun.Restart();
            UserData saved = ItemDB.Get_UserData();
            Assert.Equal(0, saved.Get_GraphicQuality());
            Assert.Equal(ELANGUAGE.KRText, saved.Get_Language());
            Assert.Equal(0f, saved.Get_SoundVolume());
        }
    }
}
