using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
    /// <summary>J10 and J11: the box slots (unlock, skip by ad or gems, open) and the flying box.</summary>
    public class BoxTests
    {
        /// <summary>Steve's player past the tutorial, with gems more than the starting 30 and the given boxes won,
        /// comes into the home; the popups opened on entry are closed with the back key. Returns the engine's log.</summary>
        internal static StringWriter EnterHome(int moreGems, params int[] boxes)
        {
            return TestRun.EnterHome(db =>
            {
                ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_CASH, moreGems, false);
                foreach (int box in boxes)
                {
                    ItemDB.Process_ObtainRandomBox(box);
                }
            });
        }

        /// <summary>Taps the shown button named name (or under an object of that name).</summary>
        internal static void Tap(string name)
        {
            GameHost.Call("UIButton@" + name, "CallClick");
            GameHost.Wait(0.1f);
        }

        internal static bool Shown(string name)
        {
            GameObject go = GameObject.Find(name);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>Sets a saved field of the save's object, as a save written at another time would hold it.</summary>
        internal static void Saved(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        internal static object Saved(object owner, string field)
        {
            return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static int Equipment(CharacterDB db)
        {
            return db.Get_WearItemData().Concat(db.Get_BikeItemData()).Sum(group => group.Count);
        }

        [Fact]
        public void BoxSlot_UnlocksSkipsAndOpens()
        {
            StringWriter log = EnterHome(0, 10800003);
            CharacterDB db = ItemDB.Get_CharacterDB();
            RandomBox box = db.Get_RandomBox(0);
            int equipment = Equipment(db);
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            Assert.Contains("Gold Box", GameHost.Labels());
            Assert.True(Shown("UnlockButton"));
            Assert.False(Shown("SkipButtons"));

            Tap("UnlockButton");
            Assert.True(box.Check_IsOpening());
            Assert.True(Shown("SkipButtons"));
            Assert.Equal("30", GameObject.Find("GemCost").GetComponent<UILabel>().text);
            Tap("ADSkipButton");
            Assert.Equal("20", GameObject.Find("GemCost").GetComponent<UILabel>().text);
            Assert.Contains("Skip ads left 29/30", GameHost.Labels());
            Assert.Equal(1f, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_SHOW_AD));
            Tap("GemSkipButton");
            Assert.Equal(10, db.Get_FinalCash());
            Assert.Equal("10", GameObject.Find("cashLabel").GetComponent<UILabel>().text);
            Assert.True(box.Check_OpenFinish());
            Assert.True(Shown("OpenButton"));

            Tap("OpenButton");
            Assert.Contains("Opening the box...", GameHost.Labels());
            GameHost.Call("ShowBoxContents", "AniClipEvent_ShowContents");
            Assert.True(Shown("RewardPopup"));
            Assert.Equal(4, GameObject.Find("RewardGrid").transform.childCount);
            Assert.Equal(equipment + 2, Equipment(db));
            Assert.True(db.Get_StatisticsData(E_STATISTICS_KEY.KEY_ENCHANT_OBTAIN) >= 15);
            Tap("OkButton");
            Assert.False(HomeScene.Instance.Check_PopupIsActive());
            Assert.Equal(0, db.Get_RandomBoxAmount());
            Assert.Null(GameObject.Find("Box0"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>A gem per started 6 minutes left, at least one; an ad takes an hour off.</summary>
        [Fact]
        public void GemSkip_CostsAGemPerSixMinutesLeft()
        {
            var box = new RandomBox(10800003, 180f);
            box.Progress_StartRandomBoxOpen();
            Assert.Equal(30, box.Get_BoxOpenGemCost());
            box.Set_Minutes(60f);
            Assert.Equal(20, box.Get_BoxOpenGemCost());
            box.Set_Minutes(107f);
            Assert.Equal(3, box.Get_BoxOpenGemCost());
            box.Set_Minutes(12.5f);
            Assert.Equal(1, box.Get_BoxOpenGemCost());
            box.Set_Minutes(10f);
            Assert.True(box.Check_OpenFinish());
            Assert.Equal(1, box.Get_BoxOpenGemCost());
        }

        /// <summary>After 30 ad skips in a day the ad button is blocked; the next day gives 30 again.</summary>
        [Fact]
        public void AdSkips_ThirtyADay()
        {
            EnterHome(0, 10800003);
            object skips = Saved(Saved(ItemDB.Get_CharacterDB(), "adManager"), "boxAdSkipCount");
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            Tap("UnlockButton");
            Assert.False(Shown("ADBlock"));
            Saved(skips, "todayLeft", 0);
            GameHost.Call("RandomBoxHUD", "Button_Close");
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            GameHost.Wait(0.1f);
            Assert.True(Shown("ADBlock"));
            Assert.Contains("Skip ads left 0/30", GameHost.Labels());

            Saved(skips, "obtainTime", DateTime.Now.Date.AddDays(-1));
            GameHost.Call("RandomBoxHUD", "Button_Close");
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            GameHost.Wait(0.1f);
            Assert.False(Shown("ADBlock"));
            Assert.Contains("Skip ads left 30/30", GameHost.Labels());
        }

        /// <summary>Five slots: a sixth box is refused (and not counted as obtained) and the slots show five.</summary>
        [Fact]
        public void Slots_HoldFiveBoxes()
        {
            EnterHome(0, 10800001, 10800002, 10800003, 10800004, 10800005);
            CharacterDB db = ItemDB.Get_CharacterDB();
            Assert.False(ItemDB.Process_ObtainRandomBox(10800001));
            Assert.Equal(5, db.Get_RandomBoxAmount());
            Assert.Equal(1f, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_BOX_BRONZE_OBTAIN));
            Assert.Equal(5, GameObject.Find("HomeBase").GetComponentsInChildren<RandomBoxObj>().Length);
        }

        /// <summary>An unlocked box is still opening after a new run of the program.</summary>
        [Fact]
        public void Unlock_KeptAcrossANewRun()
        {
            EnterHome(0, 10800001);
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            Tap("UnlockButton");
            TestRun.Restart();
            Assert.True(ItemDB.Get_CharacterDB().Get_RandomBox(0).Check_IsOpening());
        }

        /// <summary>While one box opens, another can't be unlocked (its HUD shows the block); once the first is
        /// opened and gone, the other unlocks.</summary>
        [Fact]
        public void OneBoxOpensAtATime()
        {
            EnterHome(0, 10800001, 10800002);
            CharacterDB db = ItemDB.Get_CharacterDB();
            RandomBox first = db.Get_RandomBox(0);
            RandomBox second = db.Get_RandomBox(1);
            GameHost.Call("RandomBoxObj@Box0", "Click_BoxEvent");
            Tap("UnlockButton");
            GameHost.Call("RandomBoxHUD", "Button_Close");
            GameHost.Call("RandomBoxObj@Box1", "Click_BoxEvent");
            Assert.True(Shown("UnlockBlock"));
            GameHost.Call("RandomBoxHUD", "Button_UnLock");
            Assert.False(second.Check_IsOpening());

            first.Set_Minutes(15f);
            GameHost.Call("RandomBoxObj@Box0", "Click_BoxEvent");
            GameHost.Call("ShowBoxContents", "AniClipEvent_ShowContents");
            Tap("OkButton");
            Assert.Same(second, db.Get_RandomBox(0));
            GameHost.Call("RandomBoxObj@Box0", "Click_BoxEvent");
            Assert.False(Shown("UnlockBlock"));
            Tap("UnlockButton");
            Assert.True(second.Check_IsOpening());
        }

        /// <summary>J11: a box flies across the home and is gone; the next one, tapped, is hidden and an ad watched
        /// to the end mails its box; a skipped ad gives nothing.</summary>
        [Fact]
        public void FlyingBox_CaughtWithAnAdMailsABox()
        {
            StringWriter log = EnterHome(0);
            CharacterDB db = ItemDB.Get_CharacterDB();
            int mails = db.Get_MailList().Count;
            GameHost.Wait(10f);
            GameObject flying = HomeScene.Instance.BoxFlyAni.Single(b => b.activeSelf);
            float x = flying.transform.position.x;
            GameHost.Wait(2f);
            Assert.True(flying.transform.position.x < x);
            GameHost.Wait(8f);
            Assert.False(flying.activeSelf);

            try
            {
                StandInAds.result = ShowResult.Skipped;
                HomeScene.Instance.SetBoxFly();
                Tap(HomeScene.Instance.BoxFlyAni.Single(b => b.activeSelf).name);
                Assert.Equal(mails, db.Get_MailList().Count);
            }
            finally
            {
                StandInAds.result = ShowResult.Finished;
            }
            HomeScene.Instance.SetBoxFly();
            GameHost.Wait(1f);
            int index = Array.FindIndex(HomeScene.Instance.BoxFlyAni, b => b.activeSelf);
            Tap("FlyBox" + index);
            Assert.False(HomeScene.Instance.BoxFlyAni[index].activeSelf);
            Assert.Equal(mails + 1, db.Get_MailList().Count);
            int boxID = CashPurchPopup.boxProducts[index].boxID;
            Assert.Equal(boxID, db.Get_MailList().Last().Get_ItemKey());
            Assert.Contains(TableManager.GetInstance().Get_LocalizationText(boxID), GameHost.Labels());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>An ad skip whose ad fails to load (no network) skips nothing; the next tap, with the network
        /// back, plays the ad and takes the hour off.</summary>
        [Fact]
        public void AdSkip_AfterAFailedLoad_PlaysTheNextAd()
        {
            GoogleMobileAds.Api.StandInGoogleAds.loads = false;
            try
            {
                EnterHome(0, 10800003);
                GameHost.Call("RandomBoxObj", "Click_BoxEvent");
                Tap("UnlockButton");
                Tap("ADSkipButton");
                Assert.Equal("30", GameObject.Find("GemCost").GetComponent<UILabel>().text);
            }
            finally
            {
                GoogleMobileAds.Api.StandInGoogleAds.loads = true;
            }
            Tap("ADSkipButton");
            Assert.Equal("20", GameObject.Find("GemCost").GetComponent<UILabel>().text);
        }
    }
}
