using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The race entries: the tutorial race (J3), the stage select (J28), the World Grand Prix (J29)
    /// and free ride (J30), from the title and the home's street race button.</summary>
    public class RaceEntryTests
    {
        /// <summary>Steve's player of that level comes from the select scene into the home; the popups of the
        /// first visit of the day are closed. Returns the log of the engine's errors.</summary>
        internal static StringWriter EnterHome(int level = 1)
        {
            return TestRun.EnterHome(db => db.Progress_AddExp(TableManager.GetInstance().Get_LevelUpInfoData(level).iTotalExp));
        }

        /// <summary>The street's race button: the race ready popup on its stage page.</summary>
        internal static void OpenRacePopup()
        {
            GameHost.Call("HomeMenuBT@STREET_RACE", "HomeMenuEvent");
        }

        /// <summary>A tap on the button of that name (refused while its collider is off).</summary>
        internal static void Tap(string button)
        {
            GameHost.Call("UIButton@" + button, "CallClick");
        }

        /// <summary>The start button of the race ready popup; the avatar gets into the street car, and the end
        /// of its clip (an animation event) leaves the home.</summary>
        internal static void StartRace()
        {
            Tap("StartButton");
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
        }

        /// <summary>Runs frames until the scene is open (at most 20 s).</summary>
        internal static void WaitFor(string scene)
        {
            for (int i = 0; i < 1000 && !EngineLoop.OpenScenes.Contains(scene); i++)
            {
                GameHost.Wait(GameHost.FrameTime);
            }
            Assert.Contains(scene, EngineLoop.OpenScenes);
        }

        /// <summary>The race's stand-by camera ends, the countdown runs, the AI riders named cross the line,
        /// then the player, and the result shows.</summary>
        internal static void Race(params string[] aheadOfPlayer)
        {
            GameHost.Wait(0.5f);
            GameHost.Call("StandByCamState", "OnStateExit", "FlexibleCam1");
            GameHost.Wait(3.5f);
            foreach (string ai in aheadOfPlayer)
            {
                GameHost.Call("GoalIn", "OnTriggerEnter", ai);
            }
            GameHost.Call("GoalIn", "OnTriggerEnter", "GoalColliderRider");
            GameHost.Call("RiderControll", "GoalInCeremonyAnimation");
            GameHost.Wait(14.1f);
        }

        private static CharacterDB DB => ItemDB.Get_CharacterDB();

        private static GameObject Find(string name) => GameObject.Find(name);

        /// <summary>J3: a new player's tap plays the tutorial race: its first step, fixed stats, no crash
        /// damage, first place shown; its finish moves the key on, and the next start goes to the select.</summary>
        [Fact]
        public void Tutorial_PlaysTheRaceThenTheNextStartGoesToSelect()
        {
            var log = new StringWriter();
            System.Console.SetError(log);
            TestRun.NewPlayer();
            GameHost.Wait(4f);
            GameHost.Call("TitleScene", "Button_LoadNextScene");
            GameHost.Wait(0.5f);
            Assert.Equal(new[] { "Santorini", "Tutorial" }, EngineLoop.OpenScenes);

            GameHost.Call("StandByCamState", "OnStateExit", "FlexibleCam1");
            Assert.True(Find("PlaySceneTuto00").activeSelf);
            Assert.Null(Find("TrafficLight"));
            GameHost.Tap("NextButton");
            GameHost.Wait(3.5f);
            Assert.True(DownHillRider.Instance.Check_RacingState(RacingState.Raicng_Riding));
            RiderControll rider = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).GetRider;
            Assert.Equal((40f, 4f), (rider.Get_StatMaxSpeed(), rider.Get_StatJumpForce()));
            GameHost.Call("RiderCrashSensor", "OnTriggerEnter", "RoadWall");
            Assert.Equal(1f, rider.Get_ClampHp01());

            GameHost.Call("GoalIn", "OnTriggerEnter", "GoalColliderRider");
            GameHost.Call("RiderControll", "GoalInCeremonyAnimation");
            Assert.Equal("ui_multiplay_result_1st", Find("PopUpRank").GetComponent<UISprite>().spriteName);
            Assert.Equal((int)ETUTORIAL_VERSION.EQUIPMENT, ItemDB.Get_TutorialVersionKey());
            Assert.DoesNotContain("Exception", log.ToString());

            TestRun.Restart();
            GameHost.Wait(4f);
            GameHost.Call("TitleScene", "Button_LoadNextScene");
            GameHost.Wait(0.5f);
            Assert.Equal(new[] { "SelectScene" }, EngineLoop.OpenScenes);
        }

        /// <summary>J28: the race button opens the stages; a locked one is refused; the open one loads the loading
        /// scene and its race; a second place (two stars) and Next stage come back with the next stage selected,
        /// which starts.</summary>
        [Fact]
        public void Stage_SelectStartAndNextStage()
        {
            StringWriter log = EnterHome();
            OpenRacePopup();
            Assert.Contains("Start the race?", GameHost.Labels());
            Assert.Equal("1-1", Find("StageLabel").GetComponent<UILabel>().text);
            Tap("Stage1");
            Assert.Equal("1-1", Find("StageLabel").GetComponent<UILabel>().text);
            Assert.Equal("Image_Stage_Toggle_Lock", Find("Stage1").GetComponent<UISprite>().spriteName);

            StartRace();
            WaitFor("NowLoadingScene");
            WaitFor("World_0");
            Assert.Equal(new[] { "Santorini", "World_0" }, EngineLoop.OpenScenes);
            Assert.Equal((RIDING_GAME_MODE.PVE_4PLAYER, 0, 0), (GameStruct.Instance.mode, GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex));
            Race("Lucas");
            GameHost.Tap("Button_NextStage");
            GameHost.Wait(0.5f);

            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Assert.True(Find("MapSelectPopup").activeSelf);
            Assert.Equal("1-2", Find("StageLabel").GetComponent<UILabel>().text);
            Assert.Equal(new[] { "Icon_Racing_Star_1", "Icon_Racing_Star_1", "Icon_Racing_Star_2" },
                Enumerable.Range(0, 3).Select(i => Find("Stage0").transform.Find("Star" + i).GetComponent<UISprite>().spriteName));
            StartRace();
            WaitFor("World_0");
            Assert.Equal((0, 1), (GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>A stage opens once the one before it has a star (a 4th place gives none); a chapter's first
        /// stage needs a star on the last stage of the chapter before; a locked stage does not start.</summary>
        [Fact]
        public void StageLocks_OpenByTheStarsOfTheStageBefore()
        {
            EnterHome();
            ChapterManager chapters = DB.Get_ChapterManager();
            chapters.Set_StageClear(0, 0, 0);
            OpenRacePopup();
            Assert.False(Find("Stage1").GetComponent<BoxCollider>().enabled);
            GameHost.Call("MapSelectPopup", "Button_NextChapter");
            Assert.Equal("2-1", Find("StageLabel").GetComponent<UILabel>().text);
            Assert.False(Find("Stage0").GetComponent<BoxCollider>().enabled);
            Tap("StartButton");
            GameHost.Wait(3f);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);

            chapters.Set_StageClear(0, 0, 1);
            chapters.Set_StageClear(0, 4, 1);
            OpenRacePopup();
            Assert.True(Find("Stage1").GetComponent<BoxCollider>().enabled);
            Assert.False(Find("Stage2").GetComponent<BoxCollider>().enabled);
            Tap("Stage1");
            Assert.Equal("1-2", Find("StageLabel").GetComponent<UILabel>().text);
            GameHost.Call("MapSelectPopup", "Button_NextChapter");
            Assert.True(Find("Stage0").GetComponent<BoxCollider>().enabled);
            StartRace();
            WaitFor("World_1");
            Assert.Equal((1, 0), (GameStruct.Instance.chapterIndex, GameStruct.Instance.stageIndex));
        }

        /// <summary>J29: the bosses with their level caps; a challenge pays its AP, plays the versus scene with the
        /// boss and races on its map; the first win gives the clear box, the next (Restart) the repeat box.</summary>
        [Fact]
        public void GrandPrix_ChallengePaysPlaysVersusAndRewards()
        {
            StringWriter log = EnterHome();
            int ap = DB.Get_FinalAP();
            OpenRacePopup();
            Tap("WorldGrandPrixButton");
            Assert.Contains("Start the World Grand Prix?", GameHost.Labels());
            BossCharacterAssembly[] bosses = Find("WorldGrandPrixBossManager").GetComponentsInChildren<BossCharacterAssembly>();
            Assert.Equal(28, bosses.Length);
            Assert.All(bosses, b => Assert.Equal("Lv." + b.Get_WorldBossData().iBossLvCap, b.transform.Find("LvCap/LvCapLabel").GetComponent<UILabel>().text));
            Assert.Equal(3, bosses.Count(b => !b.transform.Find("LvCap").gameObject.activeSelf));

            Tap("Boss1");
            Assert.Contains("Momoco", GameHost.Labels());
            StartRace();
            Assert.Equal(ap - 1, DB.Get_FinalAP());
            WaitFor("WorldGrandFrixVSScene");
            GameHost.Wait(0.1f);
            Assert.Equal(ap - 1, DB.Get_FinalAP());
            Assert.Equal(("Momoco", "Steve"), (Find("BossLabel").GetComponent<UILabel>().text, Find("PlayerLabel").GetComponent<UILabel>().text));
            Assert.Equal(29000027, Find("BossModel").GetComponent<LoadingAssembly>().tKey);
            WaitFor("World_1");
            Assert.Equal(new[] { "Santorini", "World_1" }, EngineLoop.OpenScenes);
            Assert.Equal(RIDING_GAME_MODE.WORLD_GRAND_PRIX, GameStruct.Instance.mode);
            Race();
            Assert.Equal(10800002, DB.Get_RandomBox(0).Get_BoxID());
            Assert.True(DB.Check_BossClear(29000027));

            GameHost.Tap("Button_ReStart");
            Race();
            Assert.Equal(10800001, DB.Get_RandomBox(1).Get_BoxID());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>A boss above the player's level, the old-time rider before the swollen one is cleared, or a
        /// challenge the AP can't pay is refused, nothing spent.</summary>
        [Fact]
        public void GrandPrix_RefusedByLevelCapOpeningAndCost()
        {
            EnterHome(39);
            CharacterDB db = DB;
            int ap = db.Get_FinalAP();
            OpenRacePopup();
            Tap("WorldGrandPrixButton");
            foreach (string boss in new[] { "Boss27", "Boss26" })
            {
                Tap(boss);
                Tap("StartButton");
            }
            Assert.Equal(ap, db.Get_FinalAP());

            db.Progress_AddExp(TableManager.GetInstance().Get_LevelUpInfoData(45).iTotalExp - db.Get_TotalExp());
            db.apChargeDateTime = System.DateTime.Now.AddMinutes(6);
            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, 3 - db.Get_FinalAP());
            Tap("Boss27");
            Tap("StartButton");
            db.Set_BossClear(TableManager.GetInstance().GetWorldGrandPrixBossData(29000002));
            Tap("StartButton");
            GameHost.Wait(3f);
            Assert.Equal(3, db.Get_FinalAP());
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);

            db.Add_Money(TYPE_KEY.RESOURCE_ACTION_POINT, 1);
            StartRace();
            Assert.Equal(0, db.Get_FinalAP());
            WaitFor("WorldGrandFrixVSScene");
        }

        /// <summary>J30: free ride at level 20 uses a free start of five, races on World_10 and saves the best
        /// time, shown when the page opens again.</summary>
        [Fact]
        public void FreeRide_UsesAFreeStartRacesAndSavesTheBestTime()
        {
            StringWriter log = EnterHome(20);
            OpenRacePopup();
            Tap("FreeModeButton");
            Assert.Contains("Start free ride?", GameHost.Labels());
            Assert.Contains("Free starts 5/5", GameHost.Labels());
            StartRace();
            Assert.Equal(4, DB.Get_FreeModeLeftCount());
            WaitFor("World_10");
            Assert.Equal(RIDING_GAME_MODE.FREE_MODE, GameStruct.Instance.mode);
            Race();
            string best = DB.Get_FreeModeRecord();
            Assert.Matches(@"^00:0\d:\d\d$", best);
            GameHost.Tap("Button_GoHome");
            GameHost.Wait(0.5f);

            OpenRacePopup();
            Tap("FreeModeButton");
            Assert.Contains("[" + best + "]", GameHost.Labels());
            Assert.Contains("Free starts 4/5", GameHost.Labels());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>Free ride is refused under level 20; with the five free starts used, the start shows an ad,
        /// a skipped ad starts nothing, and one watched to the end starts the race when it closes.</summary>
        [Fact]
        public void FreeRide_NeedsLevel20_ThenFiveFreeStarts_ThenTheAd()
        {
            EnterHome(19);
            OpenRacePopup();
            Tap("FreeModeButton");
            Assert.True(Find("freeMode20Lock").activeSelf);
            Tap("StartButton");
            Assert.Equal(5, DB.Get_FreeModeLeftCount());

            DB.Progress_AddExp(TableManager.GetInstance().Get_LevelUpInfoData(20).iTotalExp - DB.Get_TotalExp());
            for (int i = 0; i < 5; i++)
            {
                DB.Progress_FreeModeCountReduce();
            }
            GameHost.Call("FreeModePopup", "Init_JusrRacePopup");
            Assert.True(Find("adStart").activeSelf);
            float ads = DB.Get_StatisticsData(E_STATISTICS_KEY.KEY_SHOW_AD);
            UnityEngine.Advertisements.StandInAds.result = UnityEngine.Advertisements.ShowResult.Skipped;
            try
            {
                Tap("StartButton");
            }
            finally
            {
                UnityEngine.Advertisements.StandInAds.result = UnityEngine.Advertisements.ShowResult.Finished;
            }
            GameHost.Wait(3f);
            Assert.Equal(ads + 1, DB.Get_StatisticsData(E_STATISTICS_KEY.KEY_SHOW_AD));
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);

            // A watched ad reports when it closes, after the press: the race starts then.
            UnityEngine.Advertisements.StandInAds.holdOpen = true;
            try
            {
                Tap("StartButton");
            }
            finally
            {
                UnityEngine.Advertisements.StandInAds.holdOpen = false;
            }
            GameHost.Wait(1f);
            UnityEngine.Advertisements.StandInAds.close();
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            WaitFor("World_10");
        }
    }
}
