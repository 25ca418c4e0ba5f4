using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
    /// <summary>J4, J7, J8, J9, J22: the home tutorial, tasks, their queue and scheduler, refills and the level-up notice.</summary>
    public class TaskTests
    {
        private const int DailyTask = 23010201;

        /// <summary>Steve's player past the tutorial (with exp gained before) comes from the select scene into the
        /// home; the day's first popups are closed with the back key. Returns the log of the engine's errors.</summary>
        private static StringWriter EnterHome(int exp = 0, Action<CharacterDB> before = null)
        {
            return TestRun.EnterHome(db =>
            {
                db.Progress_AddExp(exp);
                before?.Invoke(db);
            });
        }

        /// <summary>Turns the house right (street, office, gym, home) the given number of times.</summary>
        private static void Turn(int times)
        {
            for (int i = 0; i < times; i++)
            {
                GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
                GameHost.Wait(2f);
            }
        }

        private static void Tap(string button)
        {
            GameHost.Call("HomeMenuBT@" + button, "HomeMenuEvent");
        }

        /// <summary>Lets the queue start its next task, then ends the avatar's animation.</summary>
        private static void Work()
        {
            GameHost.Wait(1.5f);
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            GameHost.Wait(0.1f);
        }

        /// <summary>The text of a label under a named object, or null when it is not shown.</summary>
        private static string Label(string obj, string label)
        {
            Transform t = GameObject.Find(obj).transform.Find(label);
            return t.gameObject.activeInHierarchy ? t.GetComponent<UILabel>().text : null;
        }

        private static string Text(string label)
        {
            return GameObject.Find(label).GetComponent<UILabel>().text;
        }

        /// <summary>Whether the object (by name, then a path of children) is shown.</summary>
        private static bool Shown(string obj, string child = null)
        {
            GameObject go = GameObject.Find(obj);
            return go != null && (child == null || go.transform.Find(child).gameObject.activeInHierarchy);
        }

        private static void SetCount(int taskID, int count)
        {
            TaskData task = ItemDB.Get_CharacterDB().Get_TaskData(taskID);
            task.Get_Count();
            task.Set_Count(count);
        }

        /// <summary>J7: an office task button queues its task, which spends AP and a use, plays the avatar's animation,
        /// gives its reward at the animation's end (saved) and cools down (taps are ignored meanwhile); a task above the level
        /// is hidden; after three uses a tap opens the refill popup.</summary>
        [Fact]
        public void Task_SpendsAPPlaysRewardsAndCoolsDown_ThreeTimesADay()
        {
            StringWriter log = EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            Turn(1);
            Assert.False(Shown("OFFICE_STEVE_PHONETASK"));
            Tap("OFFICE_STEVE_DAILYTASK");
            Assert.Equal("1", Label("OFFICE_STEVE_DAILYTASK", "reservationLabel"));
            Assert.Equal("20/21", Text("actionLabel"));

            GameHost.Wait(1.5f);
            Assert.Equal(20, db.Get_FinalAP());
            Assert.Equal("2/3", Label("OFFICE_STEVE_DAILYTASK", "countLabel"));
            Assert.Null(Label("OFFICE_STEVE_DAILYTASK", "reservationLabel"));
            Assert.True(UnityEngine.Object.FindObjectOfType<SteveCharacter>().GetComponent<Animator>().GetBool("Default"));
            Assert.Equal(1000, db.Get_FinalGold());
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            GameHost.Wait(0.1f);
            Assert.Equal("1100", Text("goldLabel"));
            Assert.Equal(5, db.Get_TotalExp());
            Assert.Equal(1f, db.Get_StatisticsData(HOME_BT_TYPE.OFFICE_STEVE_DAILYTASK.Get_TaskType()));
            Assert.StartsWith("00:5", Label("OFFICE_STEVE_DAILYTASK", "clockLabel"));
            Assert.True(db.Get_CoolTime(DailyTask) > 50f);

            Tap("OFFICE_STEVE_DAILYTASK");
            Assert.Null(Label("OFFICE_STEVE_DAILYTASK", "reservationLabel"));
            for (int use = 2; use <= 3; use++)
            {
                GameHost.Wait(60f);
                Assert.Null(Label("OFFICE_STEVE_DAILYTASK", "clockLabel"));
                Tap("OFFICE_STEVE_DAILYTASK");
                Work();
            }
            Assert.Equal("0/3", Label("OFFICE_STEVE_DAILYTASK", "countLabel"));
            Assert.Equal(1300, db.Get_FinalGold());
            GameHost.Wait(60f);
            Tap("OFFICE_STEVE_DAILYTASK");
            Assert.True(Shown("TaskRefillPopup"));
            Assert.Equal(18, db.Get_FinalAP());
            Assert.DoesNotContain("Exception", log.ToString());
            TestRun.Restart();
            Assert.Equal(1300, ItemDB.Get_CharacterDB().Get_FinalGold());
        }

        /// <summary>Taps a task the player can't pay for: its uses stay 3/3, the avatar does not play, and the gems,
        /// gold and AP are left as given.</summary>
        private static void Refused(string task, int cash, int gold, int actionPoint)
        {
            Tap(task);
            GameHost.Wait(1.5f);
            Assert.Equal("3/3", Label(task, "countLabel"));
            Assert.False(UnityEngine.Object.FindObjectOfType<SteveCharacter>().Check_PlayAnimation());
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.Equal(new[] { cash, gold, actionPoint }, new[] { db.Get_FinalCash(), db.Get_FinalGold(), db.Get_FinalAP() });
        }

        /// <summary>A task paid in gems or gold spends them; one that can't be paid (gems, gold, AP) changes nothing:
        /// no spend, no use, no animation.</summary>
        [Fact]
        public void Task_PaidInGemsOrGold_RefusedWhenShort()
        {
            EnterHome(800, db =>
            {
                db.Add_Money(TYPE_KEY.RESOURCE_CASH, -26);
                db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -8);
                db.apChargeDateTime = DateTime.Now.AddHours(1);
            });
            CharacterDB db = ItemDB.Get_CharacterDB();
            Turn(3);
            Refused("HOME_STEVE_DRONE", 4, 1000, 21);

            db.Add_Money(TYPE_KEY.RESOURCE_CASH, 26);
            Tap("HOME_STEVE_DRONE");
            Work();
            Assert.Equal("2/3", Label("HOME_STEVE_DRONE", "countLabel"));
            Assert.Equal(new[] { 25, 1000, 29 }, new[] { db.Get_FinalCash(), db.Get_FinalGold(), db.Get_FinalAP() });

            db.Add_Money(TYPE_KEY.RESOURCE_GOLD, -990);
            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -20);
            GameHost.Wait(1f);
            Refused("HOME_STEVE_SLEEP", 25, 10, 9);
            db.Add_Money(TYPE_KEY.RESOURCE_GOLD, 990);
            Tap("HOME_STEVE_SLEEP");
            Work();
            Assert.Equal(new[] { 25, 980, 12 }, new[] { db.Get_FinalCash(), db.Get_FinalGold(), db.Get_FinalAP() });

            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -11);
            GameHost.Wait(1f);
            Turn(2);
            Refused("OFFICE_STEVE_PAPERTASK", 25, 980, 1);
        }

        /// <summary>J8: tapped tasks queue and run in turn; a second tap takes a task out; no uses left opens the
        /// task refill, AP short of the queue the AP refill.</summary>
        [Fact]
        public void Queue_RunsTasksInTurn_AndOpensRefills()
        {
            StringWriter log = EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            Turn(2);
            Tap("GYM_RUNNING");
            Tap("GYM_CYCLE");
            Assert.Equal(new[] { "1", "2" }, new[] { Label("GYM_RUNNING", "reservationLabel"), Label("GYM_CYCLE", "reservationLabel") });
            Assert.Equal("19/21", Text("actionLabel"));
            Tap("GYM_CYCLE");
            Assert.Null(Label("GYM_CYCLE", "reservationLabel"));
            Assert.Equal("20/21", Text("actionLabel"));
            Tap("GYM_CYCLE");

            GameHost.Wait(1.5f);
            Assert.Equal(new[] { "2/3", "3/3" }, new[] { Label("GYM_RUNNING", "countLabel"), Label("GYM_CYCLE", "countLabel") });
            Assert.Equal("1", Label("GYM_CYCLE", "reservationLabel"));
            Assert.True(HomeScene.Instance.Check_ScreenLock());
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            Work();
            Assert.Equal("2/3", Label("GYM_CYCLE", "countLabel"));
            Assert.Equal(2, db.gymManager.Get_GymCount(20800001) + db.gymManager.Get_GymCount(20800002));
            GameHost.Wait(1f);
            Assert.False(HomeScene.Instance.Check_ScreenLock());

            GameHost.Wait(120f);
            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, 1 - db.Get_FinalAP());
            Tap("GYM_RUNNING");
            Tap("GYM_CYCLE");
            Assert.Equal("Refill action points", Text("RefillTitle"));
            Assert.Null(Label("GYM_CYCLE", "reservationLabel"));
            GameHost.Call("TaskRefillPopup", "Button_Close");
            Work();
            Assert.Equal(0, db.Get_FinalAP());
            SetCount(23010302, 0);
            Tap("GYM_CYCLE");
            Assert.Equal("Refill task count", Text("RefillTitle"));
            Assert.Equal("0/3", Label("PrevTask", "countLabel"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        private static void Slot(string slot, string method)
        {
            GameHost.Call("ScheduledButton@" + slot, method);
        }

        private static string[] Scheduled()
        {
            return Array.ConvertAll(GameObject.Find("TaskScheduleUI").GetComponentsInChildren<ScheduledButton>(),
                b => b.name.StartsWith("schedule") ? b.GetComponent<UISprite>().spriteName : null).Where(n => n != null).ToArray();
        }

        /// <summary>J8: the schedule popup takes tasks of every room within its three slots and the summed AP or gold
        /// the player has, runs them turning to each task's room, and its cancel stops the run.</summary>
        [Fact]
        public void Schedule_RegistersRunsAndCancels()
        {
            StringWriter log = EnterHome(0, db =>
            {
                db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -18);
                db.apChargeDateTime = DateTime.Now.AddHours(1);
            });
            CharacterDB db = ItemDB.Get_CharacterDB();
            GameHost.Call("TaskScheduleManager", "Button_ShowSchedulePopup");
            GameHost.Wait(0.1f);
            foreach (string slot in new[] { "officeButtonList1", "gymButtonList0", "officeButtonList0", "homeButtonList0", "homeButtonList1" })
            {
                Slot(slot, "Button_Regist");
            }
            Assert.Equal(new[] { "Icon_OFFICE_STEVE_PAPERTASK", "Icon_GYM_RUNNING", "Icon_HOME_STEVE_SLEEP" }, Scheduled());
            GameHost.Wait(0.1f);
            Slot("scheduleButtonList1", "Button_UnRegist");
            Assert.Equal(new[] { "Icon_OFFICE_STEVE_PAPERTASK", "Icon_HOME_STEVE_SLEEP" }, Scheduled());
            Assert.False(GameObject.Find("homeButtonList2").GetComponent<BoxCollider>().enabled);

            GameHost.Call("TaskScheduleUI", "Button_RunSchedule");
            Assert.False(Shown("TaskScheduleUI"));
            GameHost.Wait(3f);
            Assert.Equal(HOME_ROOM.OFFICE_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(new[] { 1, 1000 }, new[] { db.Get_FinalAP(), db.Get_FinalGold() });
            Assert.True(HomeScene.Instance.Check_ScreenLock());
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            GameHost.Wait(7f);
            Assert.Equal(HOME_ROOM.HOME_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(new[] { 1, 1180 }, new[] { db.Get_FinalAP(), db.Get_FinalGold() });
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            GameHost.Wait(3f);
            Assert.False(HomeScene.Instance.Check_ScreenLock());
            Assert.Equal("2/3", Label("HOME_STEVE_SLEEP", "countLabel"));

            GameHost.Call("TaskScheduleManager", "Button_ShowSchedulePopup");
            GameHost.Wait(0.1f);
            Slot("gymButtonList0", "Button_Regist");
            GameHost.Call("TaskScheduleUI", "Button_RunSchedule");
            GameHost.Wait(0.5f);
            GameHost.Call("TaskScheduleManager", "Button_CancelSchedule");
            GameHost.Wait(3f);
            Assert.Equal(HOME_ROOM.GYM_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal("3/3", Label("GYM_RUNNING", "countLabel"));
            Assert.False(HomeScene.Instance.Check_ScreenLock());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>J9: a task's uses come back by a watched ad (three a day, then the ad button is covered) or by 5
        /// gems; +5 AP the same way; a skipped ad gives nothing; short of gems the popup refuses; a watched ad is saved.</summary>
        [Fact]
        public void Refill_ByAdOrGems()
        {
            StringWriter log = EnterHome(0, db => db.apChargeDateTime = DateTime.Now.AddHours(1));
            CharacterDB db = ItemDB.Get_CharacterDB();
            Turn(1);
            for (int ad = 3; ad >= 1; ad--)
            {
                SetCount(DailyTask, 0);
                Tap("OFFICE_STEVE_DAILYTASK");
                GameHost.Wait(0.1f);
                Assert.Equal($"Free refill ({ad}/3)", Text("FreeAdLabel"));
                Assert.False(Shown("ADBlock"));
                GameHost.Call("TaskRefillPopup", "Button_ADShow");
                Assert.False(Shown("TaskRefillPopup"));
                Assert.Equal("3/3", Label("OFFICE_STEVE_DAILYTASK", "countLabel"));
            }
            SetCount(DailyTask, 0);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            Assert.True(Shown("ADBlock"));
            Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("CountDown"));
            GameHost.Call("TaskRefillPopup", "Button_SpendGem");
            Assert.Equal(25, db.Get_FinalCash());
            Assert.Equal("3/3", Label("OFFICE_STEVE_DAILYTASK", "countLabel"));

            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -21);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            Assert.Equal("Free refill (3/3)", Text("FreeAdLabel"));
            StandInAds.result = ShowResult.Skipped;
            GameHost.Call("TaskRefillPopup", "Button_ADShow");
            StandInAds.result = ShowResult.Finished;
            Assert.Equal(0, db.Get_FinalAP());
            GameHost.Call("TaskRefillPopup", "Button_ADShow");
            Assert.Equal("5/21", Text("actionLabel"));
            Assert.Equal(2, db.Get_LeftRefill(TaskRefillPopup.RefillType.REFILL_AP));

            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -5);
            db.Add_Money(TYPE_KEY.RESOURCE_CASH, -21);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            Assert.True(Shown("GemBlock"));
            GameHost.Call("TaskRefillPopup", "Button_SpendGem");
            Assert.True(Shown("TaskRefillPopup"));
            Assert.Equal(new[] { 4, 0 }, new[] { db.Get_FinalCash(), db.Get_FinalAP() });
            db.Add_Money(TYPE_KEY.RESOURCE_CASH, 1);
            GameHost.Call("TaskRefillPopup", "Button_SpendGem");
            Assert.Equal(new[] { 0, 5 }, new[] { db.Get_FinalCash(), db.Get_FinalAP() });
            Assert.False(Shown("TaskRefillPopup"));
            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -5);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            GameHost.Call("TaskRefillPopup", "Button_ADShow");
            Assert.DoesNotContain("Exception", log.ToString());
            TestRun.Restart();
            Assert.Equal(1, ItemDB.Get_CharacterDB().Get_LeftRefill(TaskRefillPopup.RefillType.REFILL_AP));
        }

        /// <summary>J22: the exp of a task raises the level and the AP (each level reached is announced); the popup shows the
        /// level and the trick points, and its close shows the task buttons the level opens.</summary>
        [Fact]
        public void LevelUp_ShowsPopupAndOpensTasks()
        {
            var levels = new List<int>();
            StringWriter log = EnterHome(0, db =>
            {
                ItemDB.levelUpDelegate += levels.Add;
                db.Progress_AddExp(75);
            });
            Turn(1);
            Assert.False(Shown("OFFICE_STEVE_PHONETASK"));
            Tap("OFFICE_STEVE_DAILYTASK");
            Work();
            Assert.Equal(new[] { 2, 3 }, levels);
            Assert.True(Shown("LevelUpPopup"));
            Assert.Equal("3", Text("levelLabel"));
            Assert.Equal("+ 3", Text("skillPoint"));
            Assert.Equal(6, ItemDB.Get_CharacterDB().iSkillPoint);
            Assert.Equal("22/23", Text("actionLabel"));
            Assert.False(Shown("OFFICE_STEVE_PHONETASK"));
            GameHost.Call("LevelUpPopup", "Button_Close");
            Assert.False(Shown("LevelUpPopup"));
            Assert.True(Shown("OFFICE_STEVE_PHONETASK"));
            Assert.True(Shown("GYM_STERCH"));
            Assert.False(Shown("GYM_UPBX"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>AP comes back one point per six minutes past the saved charge time, up to the level's cap.</summary>
        [Fact]
        public void ActionPoints_RegenerateBySavedTime_UpToCap()
        {
            EnterHome(0, db =>
            {
                db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -11);
                db.apChargeDateTime = DateTime.Now.AddMinutes(-20);
            });
            Assert.Equal("14/21", Text("actionLabel"));
            Assert.InRange((ItemDB.Get_CharacterDB().apChargeDateTime - DateTime.Now).TotalMinutes, 3.9, 4.1);

            EnterHome(0, db =>
            {
                db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, -11);
                db.apChargeDateTime = DateTime.Now.AddHours(-10);
            });
            Assert.Equal(21, ItemDB.Get_CharacterDB().Get_FinalAP());
        }

        /// <summary>A day after the saved refill stamps, a task's uses and the day's refill ads are back.</summary>
        [Fact]
        public void TaskUsesAndRefillAds_ResetNextDay()
        {
            EnterHome(0, db =>
            {
                SetCount(DailyTask, 0);
                for (int i = 0; i < 3; i++)
                {
                    db.Get_LeftRefill(TaskRefillPopup.RefillType.REFILL_TASK);
                    db.Progress_ShowAdd(TaskRefillPopup.RefillType.REFILL_TASK);
                }
            });
            CharacterDB db = ItemDB.Get_CharacterDB();
            Turn(1);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            Assert.True(Shown("ADBlock"));
            Assert.False(Shown("FreeAdLabel"));
            GameHost.Call("TaskRefillPopup", "Button_Close");

            db.Get_TaskData(DailyTask).prevRefillTime = DateTime.Now.Date.AddDays(-1);
            object ads = typeof(CharacterDB).GetField("adManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db);
            object taskAds = ads.GetType().GetField("actionCountRefill", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ads);
            taskAds.GetType().GetField("obtainTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(taskAds, DateTime.Now.Date.AddDays(-1));
            Assert.Equal(3, db.Get_TaskData(DailyTask).Get_Count());
            Assert.Equal(DateTime.Now.Date, db.Get_TaskData(DailyTask).prevRefillTime);
            SetCount(DailyTask, 0);
            Tap("OFFICE_STEVE_DAILYTASK");
            GameHost.Wait(0.1f);
            Assert.Equal("Free refill (3/3)", Text("FreeAdLabel"));
            Assert.False(Shown("ADBlock"));
        }

        /// <summary>The text of the tutorial step shown.</summary>
        private static string StepText()
        {
            return UnityEngine.Object.FindObjectOfType<TutorialStep>().transform.Find("Text").GetComponent<UILabel>().text;
        }

        /// <summary>Whether the button (by name, then a child's path) is shown with its collider off.</summary>
        private static bool Locked(string obj, string child = null)
        {
            Transform t = GameObject.Find(obj).transform;
            return !(child == null ? t : t.Find(child)).GetComponent<BoxCollider>().enabled;
        }

        private static void Next()
        {
            GameHost.Call("TutorialStep", "Button_Next");
        }

        /// <summary>The tutorial's task lesson in a room: two tasks, the second tapped twice (a queued task can't be
        /// taken out during the tutorial).</summary>
        private static void Lesson(string first, string second)
        {
            Next();
            Tap(first);
            Tap(second);
            Tap(second);
            Assert.Equal("2", Label(second, "reservationLabel"));
            Work();
            Work();
            GameHost.Wait(1f);
        }

        /// <summary>J4: a new player's home tutorial turns the house to the office, the gym and home for two tasks
        /// each; the level-up leads to the skills (only the first trick), the race (a box at any rank), the box (opened
        /// by the tutorial's button) and the inventory's first equip; it finishes with the attendance. Meanwhile
        /// swipes, the back key, the character select, the portrait, the street buttons, the skill, race and box
        /// popups' close and the inventory's other tabs are locked.</summary>
        [Fact]
        public void HomeTutorial_StepsThroughRoomsAndFinishes()
        {
            var log = new StringWriter();
            Console.SetError(log);
            TestRun.NewPlayer();
            SelectTests.OpenSelect();
            Assert.True(Shown("TutorialPopup"));
            GameHost.Call("CharacterSelect", "Button_SelectCharacter", "0");
            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
            Assert.Equal(2, ItemDB.Get_TutorialVersionKey());
            Assert.StartsWith("Welcome home!", StepText());
            Assert.False(Shown("AchievementsButton"));
            Assert.False(GameObject.Find("CharacterSelectButton").GetComponent<UIButton>().enabled);
            GameHost.Call("HomeScene", "Progress_EventStart", "PSKEY_R1");
            GameHost.Call("HomeScene", "Button_CharacterSelect");
            GameHost.Call("HomePortrait", "Button_PortraitPopup");
            Input.Press(KeyCode.Escape);
            Tap("STREET_RACE");
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.STREET_ROOM, HomeScene.Instance.Get_Room());
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Assert.False(HomeScene.Instance.Check_PopupIsActive());

            Next();
            Next();
            Next();
            GameHost.Wait(2.5f);
            Assert.Equal(HOME_ROOM.OFFICE_ROOM, HomeScene.Instance.Get_Room());
            Assert.True(Shown("OFFICE_STEVE_DAILYTASK", "tutoArrow"));
            Lesson("OFFICE_STEVE_DAILYTASK", "OFFICE_STEVE_PAPERTASK");
            Assert.Equal("Well done! Now the gym.", StepText());
            Next();
            GameHost.Wait(2.5f);
            Assert.Equal((4, HOME_ROOM.GYM_ROOM), (ItemDB.Get_TutorialVersionKey(), HomeScene.Instance.Get_Room()));
            Lesson("GYM_RUNNING", "GYM_CYCLE");
            Next();
            GameHost.Wait(2.5f);
            Assert.Equal((5, HOME_ROOM.HOME_ROOM), (ItemDB.Get_TutorialVersionKey(), HomeScene.Instance.Get_Room()));
            Lesson("HOME_STEVE_SLEEP", "HOME_STEVE_MUSIC");
            Assert.True(Shown("LevelUpPopup", "CloseButton/TutoArrow"));
            Assert.Equal(6, ItemDB.Get_TutorialVersionKey());
            GameHost.Call("LevelUpPopup", "Button_Close");

            Next();
            Next();
            GameHost.Wait(2f);
            Assert.Equal(HOME_ROOM.STREET_ROOM, HomeScene.Instance.Get_Room());
            Next();
            GameHost.Wait(0.1f);
            Assert.True(Locked("SkillPopup", "CloseButton"));
            GameHost.Tap("SkillBtn0");
            GameHost.Tap("LearnButton");
            Assert.Equal(6, ItemDB.Get_TutorialVersionKey());
            GameHost.Tap("SkillBtn1");
            GameHost.Tap("LearnButton");
            Assert.Equal((7, 1, 0), (ItemDB.Get_TutorialVersionKey(), ItemDB.Get_CharacterDB().skillManager.Get_SkillTier(20900002), ItemDB.Get_CharacterDB().iSkillPoint));
            GameHost.Call("SkillPopup", "Button_ClosePopup");
            Assert.Equal("Now try your trick in a race.", StepText());
            Next();
            Tap("STREET_RACE");
            GameHost.Wait(0.1f);
            Assert.True(Locked("RaceReadyPopup", "TutoPopupClose"));
            RaceEntryTests.StartRace();
            RaceEntryTests.WaitFor("Santorini");
            RaceEntryTests.Race("Lucas");
            Assert.Equal((8, 1), (ItemDB.Get_TutorialVersionKey(), ItemDB.Get_CharacterDB().Get_RandomBoxAmount()));
            GameHost.Call("PlayerUI", "GoHomeTouchBtn");
            RaceEntryTests.WaitFor("HomeScene");
            GameHost.Wait(1f);

            Assert.Equal("You won a box: open it.", StepText());
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            BoxTests.Tap("UnlockButton");
            Assert.True(Locked("RandomBoxHUD", "CloseButton"));
            BoxTests.Tap("TutorialOpenButton");
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            GameHost.Call("ShowBoxContents", "AniClipEvent_ShowContents");
            GameHost.Wait(0.1f);
            Assert.Equal(9, ItemDB.Get_TutorialVersionKey());
            BoxTests.Tap("OkButton");
            Assert.Equal("Wear your new item: tap the reinforce button.", StepText());
            Next();
            Tap("STREET_REINFORCE");
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            RaceEntryTests.WaitFor("InventoryScene");
            GameHost.Wait(0.5f);
            Assert.True(Locked("Tab_Bike"));
            GameHost.Tap("Button_Next");
            GameHost.Tap("WearGrid/1/Button_Equip");
            Assert.Equal((10, 42020403), (ItemDB.Get_TutorialVersionKey(), ItemDB.Get_CharacterDB().Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_HELMET)));
            GameHost.Tap("Button_Home");
            RaceEntryTests.WaitFor("HomeScene");
            GameHost.Wait(1f);
            Assert.Equal("You are ready. Have a good ride!", StepText());
            Next();
            Assert.True(ItemDB.Check_TutorialFinished_All());
            Assert.True(Shown("AttendancePopup"));
            Assert.Single(ItemDB.Get_CharacterDB().Get_MailList(), m => m.Get_MailTitleKey() == 60002266);
            Assert.True(Shown("AchievementsButton"));
            Assert.True(GameObject.Find("CharacterSelectButton").GetComponent<UIButton>().enabled);
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }
}
