using System.Linq;
using Host;
using RGSK;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The stage race (J31) and its result (J32), started as the home scene starts it.</summary>
    public class RaceTests
    {
        private const string Rider = "st_Base_Rider_Steve(Clone)";

        /// <summary>A player past the tutorial, in a stage race of chapter 0 (started from the home) up to the
        /// stand-by camera.</summary>
        private static CharacterDB NewRace()
        {
            RaceEntryTests.EnterHome();
            RaceEntryTests.OpenRacePopup();
            RaceEntryTests.StartRace();
            RaceEntryTests.WaitFor("World_0");
            GameHost.Wait(0.5f);
            return ItemDB.Get_CharacterDB();
        }

        /// <summary>The stand-by camera's animation ends and the countdown runs until the riders go.</summary>
        private static void CountDown()
        {
            GameHost.Call("StandByCamState", "OnStateExit", "FlexibleCam1");
            while (!DownHillRider.Instance.Check_RacingState(RacingState.Raicng_Riding))
            {
                GameHost.Wait(GameHost.FrameTime);
            }
        }

        private static RiderControll Player => DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).GetRider;

        /// <summary>J31: countdown, controls, a trick, crashes down to carrying the bike, live rank.</summary>
        [Fact]
        public void Race_CountdownControlsTrickCrashesAndRank()
        {
            CharacterDB db = NewRace();
            ItemDB.Set_ObtainItem(20900002);
            db.Add_ItemCount((int)CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01, 1);
            db.useActiveItem = (int)CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01;
            Assert.Equal(new[] { "Santorini", "World_0" }, EngineLoop.OpenScenes);

            GameHost.Call("StandByCamState", "OnStateExit", "FlexibleCam1");
            string[] counted = new string[4];
            GameHost.Wait(0.1f);
            for (int i = 0; i < 4; i++)
            {
                GameHost.Wait(0.8f);
                counted[i] = GameObject.Find("CountDown").GetComponent<UILabel>().text;
            }
            Assert.Equal(new[] { "3", "2", "1", "GO!" }, counted);
            Assert.True(DownHillRider.Instance.Check_RacingState(RacingState.Raicng_Riding));
            Assert.All(Object.FindObjectsOfType<Animator>().Where(a => a.GetComponent<RiderControll>() || a.GetComponent<OpponentControl>()),
                a => Assert.True(a.GetBool("GameStart")));

            GameHost.Call("PlayerUI", "LeftBtnPress");
            Assert.Equal(-1f, Player.fSteer);
            GameHost.Call("PlayerUI", "LeftBtnRelease");
            GameHost.Call("PlayerUI", "BrakeBtnPress");
            Assert.True(Player.Check_Brake());
            GameHost.Call("PlayerUI", "BrakeBtnRelease");
            GameHost.Call("PlayerUI", "JumpBtnPress");
            Assert.True(Player.Get_Animator.GetBool("Jump"));
            GameHost.Call("PlayerUI", "JumpBtnRelease");
            GameHost.Wait(1f);
            GameHost.Call("PlayerUI", "BoostBtnPress");
            Assert.True(Player.Check_IsBoost());
            GameHost.Wait(2f);
            GameHost.Call("PlayerUI", "Button_UseActiveItem");
            Assert.Contains("MAX POWER", GameHost.Labels());
            Assert.Equal(1f, Player.Get_ClampBooster01());
            Assert.Equal(0, db.Get_ConsumAbleItemCount((int)CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01));

            // The trick: the jump's key window takes right, right (22, the owned skill 20900002).
            GameHost.Call("JumpStartState", "OnStateEnter", Rider);
            GameHost.Call("PlayerUI", "RightBtnPress");
            GameHost.Call("PlayerUI", "RightBtnRelease");
            GameHost.Call("PlayerUI", "RightBtnPress");
            GameHost.Call("PlayerUI", "RightBtnRelease");
            Assert.Equal(new[] { 2, 2 }, db.skillManager.inputList);
            GameHost.Wait(1.1f);
            Assert.Equal(SteveSkill.SKILL_05, Player.skill);

            // Live rank: an AI passes a marker ahead of the player, then the player a later one.
            GameHost.Call("RankMakerCenser@Lucas", "OnTriggerEnter", "RankMarker2");
            GameHost.Wait(0.1f);
            Assert.Equal("2", Rank());
            GameHost.Call("RankMakerCenser", "OnTriggerEnter", "RankMarker3");
            GameHost.Wait(0.1f);
            Assert.Equal("1", Rank());

            // Ten crashes take the ten HP; the last one makes the rider carry the bike.
            for (int i = 1; i <= 10; i++)
            {
                GameHost.Call("RiderCrashSensor", "OnTriggerEnter", "RoadWall");
                Assert.Equal(10 - i, Mathf.RoundToInt(Player.Get_ClampHp01() * 10));
                GameHost.Wait(1.1f);
            }
            GameHost.Call("BikeFallCritialState", "OnStateEnter", Rider);
            for (int i = 0; i < 50; i++)
            {
                GameHost.Call("BikeFallCritialState", "OnStateUpdate", Rider);
                GameHost.Wait(GameHost.FrameTime);
            }
            PlayerRaceData data = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1);
            Assert.True(data.Check_RiderState(RideMode.CarryBike));
            Assert.True(data.GetRunner.gameObject.activeSelf);
            Assert.False(Player.gameObject.activeSelf);
        }

        /// <summary>J32: the finish, the result table, the first place's box, exp and stars, saved; Next stage.</summary>
        [Fact]
        public void Race_FinishShowsResultRewardsAndNextStage()
        {
            CharacterDB db = NewRace();
            int exp = db.Get_TotalExp();
            CountDown();
            GameHost.Wait(4f);

            GameHost.Call("GoalIn", "OnTriggerEnter", "GoalColliderRider");
            GameHost.Call("RiderControll", "GoalInCeremonyAnimation");
            Assert.Equal("ui_multiplay_result_1st", GameObject.Find("PopUpRank").GetComponent<UISprite>().spriteName);
            GameHost.Call("GoalIn", "OnTriggerEnter", "Lucas");
            GameHost.Wait(0.5f);
            GameHost.Call("GoalIn", "OnTriggerEnter", "Mia");
            GameHost.Wait(10f);
            Assert.Equal(new[] { "Steve", "Lucas", "Mia", "Noah" }, Rows("playerName"));
            Assert.Matches(@"^00:04:\d\d$", Rows("matchRecord")[0]);
            Assert.Equal("--:--:--", Rows("matchRecord")[3]);
            Assert.Equal(new[] { 3, 2, 1, 0 }, Stars());
            Assert.Equal(new Color(153f / 255f, 190f / 255f, 0f, 1f), Row(1, "playerName").effectColor);

            GameHost.Wait(4f);
            Assert.Contains("Boxes : 1 / 5", GameHost.Labels());
            GameHost.Tap("Button_NextStage");
            GameHost.Wait(0.1f);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Assert.True(GameObject.Find("MapSelectPopup").activeSelf);
            Assert.Equal((0, 1), (GlobalDataManager.GetInstance().Get_NextChapterIndex(), GlobalDataManager.GetInstance().Get_NextStageIndex()));

            TestRun.Restart();
            db = ItemDB.Get_CharacterDB();
            Assert.Equal(10800001, db.Get_RandomBox(0).Get_BoxID());
            Assert.Equal(3, StageStars(db, 0, 0));
            Assert.Equal(exp + 30, db.Get_TotalExp());
        }

        /// <summary>Places follow the goal-in order and give 3, 2, 1, 0 stars; below first there is no
        /// box; Restart plays the stage again.</summary>
        [Fact]
        public void Finish_RanksByGoalInOrder_StarsByRank_NoBoxBelowFirst()
        {
            CharacterDB db = NewRace();
            CountDown();
            GameHost.Call("GoalIn", "OnTriggerEnter", "Mia");
            GameHost.Call("GoalIn", "OnTriggerEnter", "Lucas");
            GameHost.Call("GoalIn", "OnTriggerEnter", "GoalColliderRider");
            GameHost.Call("GoalIn", "OnTriggerEnter", "Noah");
            Assert.Equal(ResultRank.Rank_3ST, DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).Get_ResultRank());

            GameHost.Wait(14.1f);
            Assert.Equal(new[] { "Mia", "Lucas", "Steve", "Noah" }, Rows("playerName"));
            Assert.Equal(new[] { 3, 2, 1, 0 }, Stars());
            Assert.Equal(1, StageStars(db, 0, 0));
            Assert.Contains("3rd place", GameHost.Labels());
            Assert.Equal(0, db.Get_RandomBoxAmount());

            GameHost.Tap("Button_ReStart");
            GameHost.Wait(0.1f);
            Assert.Equal(new[] { "Santorini", "World_0" }, EngineLoop.OpenScenes);
            Assert.True(DownHillRider.Instance.Check_RacingState(RacingState.Racing_Start));
            Assert.Equal(ResultRank.Rank_Playing, DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).Get_ResultRank());
        }

        /// <summary>A first place with five boxes held is refused the box, with its panel.</summary>
        [Fact]
        public void Box_RefusedWithItsPanelWhenFiveAreHeld()
        {
            CharacterDB db = NewRace();
            for (int i = 0; i < 5; i++)
            {
                ItemDB.Process_ObtainRandomBox(10800001);
            }
            CountDown();
            GameHost.Call("GoalIn", "OnTriggerEnter", "GoalColliderRider");
            GameHost.Wait(14.1f);
            GameHost.Call("RandomBoxResultUI", "TweenEvent_ShowInfo");

            Assert.Contains("Boxes : 5 / 5", GameHost.Labels());
            Assert.Contains("The box slots are full.", GameHost.Labels());
            Assert.Equal(5, db.Get_RandomBoxAmount());
        }

        /// <summary>Boost starts only above a fifth of the gauge: refused at the start's 15 %.</summary>
        [Fact]
        public void Boost_RefusedUnderAFifthOfTheGauge()
        {
            NewRace();
            CountDown();
            Assert.Equal(0.15f, Player.Get_ClampBooster01(), 3);

            GameHost.Call("PlayerUI", "BoostBtnPress");
            Assert.False(Player.Check_IsBoost());
            GameHost.Wait(0.5f);
            GameHost.Call("PlayerUI", "BoostBtnPress");
            Assert.True(Player.Check_IsBoost());
        }

        /// <summary>The back key pauses: the menu opens and the race clock stops; again, it resumes.</summary>
        [Fact]
        public void Pause_StopsTheRaceClock()
        {
            NewRace();
            CountDown();
            GameHost.Wait(1f);

            GameHost.Execute("key Escape", System.IO.TextWriter.Null);
            GameHost.Wait(GameHost.FrameTime);
            long paused = DownHillRider.Instance.CallGetResultTime();
            string shown = Timer();
            GameHost.Wait(2f);
            Assert.True(GameObject.Find("PopupMenu").activeSelf);
            Assert.Contains("Resume", GameHost.Labels());
            Assert.Equal(paused, DownHillRider.Instance.CallGetResultTime());
            Assert.Equal(shown, Timer());

            GameHost.Execute("key Escape", System.IO.TextWriter.Null);
            GameHost.Wait(1f + GameHost.FrameTime);
            Assert.Null(GameObject.Find("PopupMenu"));
            Assert.InRange(DownHillRider.Instance.CallGetResultTime() - paused, 900, 1100);
        }

        /// <summary>A crash whose respawn point is no save point sends the rider to a start slot, though the
        /// four riders hold all four.</summary>
        [Fact]
        public void Respawn_OffASavePointWithEveryStartSlotTaken()
        {
            NewRace();
            CountDown();
            GameHost.Call("RiderControll", "Set_RespawnTransform", "StartFence");
            GameHost.Call("CrashNormalState", "OnStateEnter", Rider);
            var respawn = new System.Threading.Thread(() => GameHost.Call("CrashNormalState", "OnStateExit", Rider)) { IsBackground = true };
            respawn.Start();

            Assert.True(respawn.Join(5000));
            Assert.Contains(Player.transform.position, Enumerable.Range(1, 4).Select(i => GameObject.Find("StartPosition_0" + i).transform.position));
        }

        /// <summary>The runner carrying the bike at its speed, on a device of 100 frames a second, is not taken
        /// for stuck and sent back to the start.</summary>
        [Fact]
        public void Runner_AtSpeedOnAFastDeviceIsNotRespawned()
        {
            NewRace();
            CountDown();
            for (int i = 1; i <= 10; i++)
            {
                GameHost.Call("RiderCrashSensor", "OnTriggerEnter", "RoadWall");
                GameHost.Wait(1.1f);
            }
            GameHost.Call("BikeFallCritialState", "OnStateEnter", Rider);
            RunnerControll runner = DownHillRider.Instance.GetPlayerData(PlayerNum.Player_Num1).GetRunner;
            while (!runner.gameObject.activeSelf)
            {
                GameHost.Call("BikeFallCritialState", "OnStateUpdate", Rider);
                GameHost.Wait(GameHost.FrameTime);
            }

            Vector3 from = runner.transform.position;
            for (int i = 0; i < 150; i++)
            {
                // No physics engine here: the runner moves as its velocity would carry it.
                runner.transform.position += runner.myRigidbody.velocity * 0.01f;
                EngineLoop.Frame(0.01f);
            }
            Assert.InRange(Vector3.Distance(from, runner.transform.position), 11f, 13f);
        }

        private static string Rank()
        {
            return Object.FindObjectOfType<RaceRank>().transform.Find("playerRank").GetComponent<UILabel>().text;
        }

        private static string Timer()
        {
            return GameObject.Find("TimerLabel").GetComponent<UILabel>().text;
        }

        /// <summary>A label of each row of the stage result table, first place first.</summary>
        private static string[] Rows(string label)
        {
            Transform table = GameObject.Find("normalResultPanel").transform;
            return Enumerable.Range(1, 4).Select(i => table.Find("Row" + i + "/" + label).GetComponent<UILabel>().text).ToArray();
        }

        private static UILabel Row(int row, string label)
        {
            return GameObject.Find("normalResultPanel").transform.Find("Row" + row + "/" + label).GetComponent<UILabel>();
        }

        /// <summary>The filled stars of each row of the stage result table.</summary>
        private static int[] Stars()
        {
            Transform table = GameObject.Find("normalResultPanel").transform;
            return Enumerable.Range(1, 4).Select(i => Enumerable.Range(1, 3)
                .Count(s => table.Find("Row" + i + "/Star" + s).GetComponent<UISprite>().spriteName == "Icon_Racing_Star_1")).ToArray();
        }

        /// <summary>The saved stars of a stage (ChapterManager keeps them for the stage buttons).</summary>
        private static int StageStars(CharacterDB db, int chapter, int stage)
        {
            return db.Get_ChapterManager().Get_StageStar(chapter, stage);
        }
    }
}
