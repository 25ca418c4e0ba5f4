using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J15 (attendance) and J16 (daily quests) in the home scene.</summary>
    public class DailyTests
    {
        /// <summary>Steve's player, past the tutorial, comes from the select scene into the home. Returns the log of
        /// the engine's errors.</summary>
        internal static StringWriter EnterHome()
        {
            return TestRun.EnterHome(quiet: false);
        }

        /// <summary>Into the home, then the day's popups (attendance, month's package) closed with the back key.</summary>
        internal static StringWriter EnterHomeQuiet()
        {
            return TestRun.EnterHome();
        }

        /// <summary>The home object at path under the home scene's root, if active.</summary>
        internal static GameObject Home(string path)
        {
            return GameObject.Find("HomeScene/" + path);
        }

        internal static string Text(string path)
        {
            return Home(path).GetComponent<UILabel>().text;
        }

        /// <summary>The saved attendance record of the character.</summary>
        private static AttendanceCheck Attendance(CharacterDB db)
        {
            return (AttendanceCheck)typeof(CharacterDB).GetField("attendance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db);
        }

        /// <summary>Moves the saved time of the last attendance a day back, as when the next day has come.</summary>
        private static void NextDay(CharacterDB db)
        {
            FieldInfo time = typeof(AttendanceCheck).GetField("checkTime", BindingFlags.NonPublic | BindingFlags.Instance);
            time.SetValue(Attendance(db), ((DateTime)time.GetValue(Attendance(db))).AddDays(-1));
        }

        private static int[] MailItems(CharacterDB db)
        {
            return db.Get_MailList().Select(m => m.Get_ItemKey()).ToArray();
        }

        /// <summary>J15: the first visit of the day opens the attendance board, mails the first day's box and moves
        /// to the second day; closing it opens the month's package.</summary>
        [Fact]
        public void Attendance_MailsTheDaysRewardThenTheMonthPopup()
        {
            StringWriter log = EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.NotNull(Home("AttendancePopup"));
            Assert.Equal("Come back tomorrow for the next reward!", Text("AttendancePopup/attendanceDescription"));
            Assert.True(Home("AttendancePopup/Day0/Obtained").GetComponent<TweenAlpha>().enabled);
            Assert.Equal(0f, Home("AttendancePopup/Day1/Obtained").GetComponent<UISprite>().alpha);
            Assert.Equal(new[] { 10800001 }, MailItems(db));
            Assert.Equal(60002266, db.Get_MailList()[0].Get_MailTitleKey());
            Assert.Equal(1, db.Get_AttendanceDay());

            GameHost.Call("AttendancePopup", "Button_Close");
            Assert.Null(Home("AttendancePopup"));
            Assert.NotNull(Home("MonthPopup"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>Attendance is taken once a day: a second visit the same day opens and mails nothing; the next day
        /// gives the next day's box, the seventh day the week's set items, without the month popup once it is put
        /// off for the day.</summary>
        [Fact]
        public void Attendance_OncePerDay()
        {
            EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            GameHost.Call("AttendancePopup", "Button_Close");
            GameHost.Tap("MonthPopup/DontShowToggle");
            GameHost.Call("MonthPopup", "Button_Close");
            TestRun.Revisit();
            Assert.False(HomeScene.Instance.Check_PopupIsActive());
            Assert.Equal(new[] { 10800001 }, MailItems(db));
            Assert.Equal(1, db.Get_AttendanceDay());

            NextDay(db);
            TestRun.Revisit();
            Assert.NotNull(Home("AttendancePopup"));
            Assert.Equal(new[] { 10800001, 10800002 }, MailItems(db));
            Assert.Equal(2, db.Get_AttendanceDay());
            GameHost.Call("AttendancePopup", "Button_Close");
            Assert.False(HomeScene.Instance.Check_PopupIsActive());

            Attendance(db).obtainDay = 6;
            NextDay(db);
            TestRun.Revisit();
            Assert.Equal(new[] { 10800001, 10800002, 42010001, 41011101 }, MailItems(db));
            Assert.Equal("Costume_STEVE_Gorilla", Home("AttendancePopup/Day6/setItemSprite").GetComponent<UISprite>().spriteName);
            Assert.Equal(1, db.Get_AttendanceWeek());
            Assert.Equal(0, db.Get_AttendanceDay());
        }

        /// <summary>A new run of the program the same day keeps the day's attendance, mail and quests: no second
        /// reward, no new draw.</summary>
        [Fact]
        public void Attendance_KeptAcrossANewRun()
        {
            EnterHomeQuiet();
            int[] quests = ItemDB.Get_CharacterDB().questContainer.Get_DailyQuestGoals().Select(q => q.Get_QuestID()).ToArray();
            TestRun.Restart();
            SelectTests.OpenSelect();
            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.Null(Home("AttendancePopup"));
            Assert.Equal(new[] { 10800001 }, MailItems(db));
            Assert.Equal(quests, db.questContainer.Get_DailyQuestGoals().Select(q => q.Get_QuestID()));
        }

        /// <summary>J16: the three quests of the day show their progress, which the statistics advance; a quest pays
        /// only once cleared and only once; the third claim opens the all-clear popup with its 20 gems.</summary>
        [Fact]
        public void DailyQuests_AdvancePayOnceAndAllClear()
        {
            StringWriter log = EnterHomeQuiet();
            CharacterDB db = ItemDB.Get_CharacterDB();
            List<DailyQuestGoal> quests = db.questContainer.Get_DailyQuestGoals();
            Assert.Equal(3, quests.Select(q => q.Get_QuestID()).Distinct().Count());
            Func<int> money = () => db.Get_FinalGold() + db.Get_FinalCash();
            int start = money();
            for (int i = 0; i < 3; i++)
            {
                DailyQuestGoal quest = quests[i];
                string row = "QuestPanel/DailyDrop/Quest" + i + "/";
                int left = quest.Get_QuestGoal() - quest.Get_CurrentAmount();
                if (left > 0)
                {
                    db.Add_StatisticsValue((E_STATISTICS_KEY)quest.Get_QuestID(), left - 1);
                    Assert.Equal(quest.Get_QuestGoal() - 1 + "/" + quest.Get_QuestGoal(), Text(row + "goalInfoLabel"));
                    Assert.Null(Home(row + "obtainReward"));
                    int before = money();
                    GameHost.Call("QuestPrefab@Quest" + i, "Button_ObtainReward");
                    Assert.Equal(before, money());
                    db.Add_StatisticsValue((E_STATISTICS_KEY)quest.Get_QuestID(), 1);
                }
                Assert.NotNull(Home(row + "obtainReward"));
                Assert.Equal("x" + quest.Get_ObtainRewardAmount(), Text(row + "rewardLabel"));

                int paid = money();
                GameHost.Call("QuestPrefab@Quest" + i, "Button_ObtainReward");
                Assert.Equal(paid + quest.Get_ObtainRewardAmount() + (i == 2 ? 20 : 0), money());
                Assert.Equal("Reward received", Text(row + "afterClearLabel"));
                Assert.Equal(i == 2, Home("DailyFinishPopup") != null);
                GameHost.Call("QuestPrefab@Quest" + i, "Button_ObtainReward");
                Assert.Equal(paid + quest.Get_ObtainRewardAmount() + (i == 2 ? 20 : 0), money());
            }
            Assert.Equal(start + quests.Sum(q => q.Get_ObtainRewardAmount()) + 20, money());
            Assert.Equal(3, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_DAYIL_QUEST_COMPLETE));
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }
}
