/*
 * Drives the home scene's cash shop through GameHost taps and popup calls, then checks each
 * purchase against the player's CharacterDB (gems, gold, mail) and the labels on screen. Paid
 * purchases depend on the static StandInStore.pays flag, which tests set only inside try/finally
 * so that every later test sees it false again. Elapsed time is produced by rewriting saved
 * timestamps through BoxTests.Saved and letting a frame pass before asserting.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    /// <summary>J12-J14: the cash shop, the gem redirect and the month's package.</summary>
    public class ShopTests
    {
        /// <summary>
        /// The digits after "gem" are parsed as the pack's gem amount: 40+120+280+640+1800 = 2880
        /// gems, which makes the 2910 total below with the starting 30.
        /// </summary>
        private static readonly string[] gemPacks = { "gem40", "gem120", "gem280", "gem640", "gem1800" };

        /// <summary>
        /// The 0.1 s wait lets the shop popup build its panels before callers look for them.
        /// </summary>
        private static void OpenShop()
        {
            GameHost.Tap("ShopButton");
            GameHost.Wait(0.1f);
        }

        /// <summary>J12: the tabs; gold and a box bought with gems (the box by mail); the free ad box, then its
        /// 5-minute wait; the odds of each box.</summary>
        [Fact]
        public void Shop_SellsGoldBoxesAndAFreeBox()
        {
            // The argument sets the starting gems: the gold buy below takes 500 to 430.
            StringWriter log = BoxTests.EnterHome(500);
            CharacterDB db = ItemDB.Get_CharacterDB();
            // New mail is appended after the existing entries, so this count is the index of the
            // first item the shop mails.
            int mails = db.Get_MailList().Count;
            OpenShop();
            Assert.True(BoxTests.Shown("GemPanel"));
            Assert.Contains("$0.99", GameHost.Labels());
            BoxTests.Tap("goldToggle");
            Assert.True(BoxTests.Shown("GoldPanel"));
            Assert.False(BoxTests.Shown("GemPanel"));
            // Gold item "2" costs 70 gems and gives 70000 gold: gems 500→430, gold 1000→71000.
            BoxTests.Tap("2");
            Assert.Equal(430, db.Get_FinalCash());
            Assert.Equal(71000, db.Get_FinalGold());
            Assert.Contains("70000 Gold", GameHost.Labels());
            GameHost.Call("CashShopPopup", "Button_ClosePopup");

            BoxTests.Tap("boxToggle");
            // Box item "1" costs 25 gems (430→405) and arrives as mail rather than in the
            // inventory, at index mails.
            BoxTests.Tap("1");
            Assert.Equal(405, db.Get_FinalCash());
            Assert.Equal(10800002, db.Get_MailList()[mails].Get_ItemKey());
            Assert.Contains("Silver Box", GameHost.Labels());
            GameHost.Call("CashShopPopup", "Button_ClosePopup");
            // The free ad box is mailed next (index mails + 1), then its button hides behind a
            // timer counting down from under 5 minutes.
            BoxTests.Tap("ADButton");
            Assert.Equal(10800001, db.Get_MailList()[mails + 1].Get_ItemKey());
            Assert.False(BoxTests.Shown("ADButton"));
            Assert.StartsWith("00:04:", GameObject.Find("Timer").GetComponent<UILabel>().text);
            GameHost.Call("CashShopPopup", "Button_ClosePopup");
            // Walks adManager → freeBox and moves obtainTime back 5 minutes, so after one frame
            // the wait has run out and the ad button returns; gems stay at 405.
            BoxTests.Saved(BoxTests.Saved(BoxTests.Saved(db, "adManager"), "freeBox"), "obtainTime", DateTime.Now.AddMinutes(-5));
            GameHost.Wait(0.1f);
            Assert.True(BoxTests.Shown("ADButton"));
            Assert.Equal(405, db.Get_FinalCash());

            BoxTests.Tap("OddsButton");
            Assert.Contains("D(70%)", GameObject.Find("Reward0").GetComponent<UILabel>().text);
            Assert.Contains("SS(5%)", GameObject.Find("Reward4").GetComponent<UILabel>().text);
            GameHost.Call("CashShopPopup", "Button_ClosePopup");
            // Two closes are needed: the first shuts the odds popup, the second the shop itself.
            GameHost.Call("CashShopPopup", "Button_ClosePopup");
            Assert.False(HomeScene.Instance.Check_PopupIsActive());
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>J12: with the store stand-in set to pay, each gem pack gives its gems and a receipt.</summary>
        [Fact]
        public void GemPacks_GiveTheirGemsWhenPaid()
        {
            BoxTests.EnterHome(0);
            OpenShop();
            // 30 is the gem count a player entered with EnterHome(0) holds; each pack's amount is
            // added as it is bought.
            int cash = 30;
            try
            {
                // Without this flag a tap buys nothing; the finally block restores it even when an
                // assert fails mid-loop.
                StandInStore.pays = true;
                foreach (string pack in gemPacks)
                {
                    BoxTests.Tap(pack);
                    cash += int.Parse(pack.Substring(3));
                    Assert.Equal(cash, ItemDB.Get_CharacterDB().Get_FinalCash());
                    Assert.Contains(pack.Substring(3) + " Gem", GameHost.Labels());
                    GameHost.Call("CashShopPopup", "Button_ClosePopup");
                }
            }
            finally
            {
                StandInStore.pays = false;
            }
            Assert.Equal(2910, cash);
        }

        /// <summary>On the unpaid store stand-in, neither a gem pack nor the month's package gives anything.</summary>
        [Fact]
        public void UnpaidPurchase_ChangesNothing()
        {
            BoxTests.EnterHome(0);
            CharacterDB db = ItemDB.Get_CharacterDB();
            int mails = db.Get_MailList().Count;
            OpenShop();
            // With pays false, each tap must leave gems, gold and mail untouched and show no
            // purchase popup.
            foreach (string pack in gemPacks)
            {
                BoxTests.Tap(pack);
            }
            Assert.False(BoxTests.Shown("PurchedPopup"));
            GameHost.Call("CashShopPopup", "Button_ClosePopup");
            GameHost.Tap("MonthEventButton");
            BoxTests.Tap("BuyButton");
            Assert.True(BoxTests.Shown("MonthPopup"));
            Assert.False(BoxTests.Shown("PurchedPopup"));
            Assert.Equal(30, db.Get_FinalCash());
            Assert.Equal(1000, db.Get_FinalGold());
            Assert.Equal(mails, db.Get_MailList().Count);
            // The month package is still offered as unbought because the refused payment left its
            // saved state alone.
            Assert.True(db.Check_NewMonthAndNotPurched());
        }

        /// <summary>J13: a gem skip short of gems opens the redirect, and it opens the shop on the gem tab.</summary>
        [Fact]
        public void GemRedirect_OpensTheGemTab()
        {
            // With 30 gems the gem skip can't be paid, so it must spend nothing and leave the box
            // unopened.
            BoxTests.EnterHome(0, 10800005);
            RandomBox box = ItemDB.Get_CharacterDB().Get_RandomBox(0);
            GameHost.Call("RandomBoxObj", "Click_BoxEvent");
            BoxTests.Tap("UnlockButton");
            BoxTests.Tap("GemSkipButton");
            Assert.True(BoxTests.Shown("GemRequirePopup"));
            Assert.False(BoxTests.Shown("RandomBoxHUD"));
            Assert.Equal(30, ItemDB.Get_CharacterDB().Get_FinalCash());
            Assert.False(box.Check_OpenFinish());

            BoxTests.Tap("GoShopButton");
            Assert.False(BoxTests.Shown("GemRequirePopup"));
            Assert.True(BoxTests.Shown("GemPanel"));
            Assert.True(GameObject.Find("gemToggle").GetComponent<UIToggle>().value);
        }

        /// <summary>J14: the month's package shows after the attendance reward; paid, it gives its gems, gold and
        /// boxes once and does not show again this month; bought a month ago, it shows again.</summary>
        [Fact]
        public void MonthPackage_ShowsInANewMonthAndPaysOnce()
        {
            StringWriter log = SelectTests.Player(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE);
            SelectTests.OpenSelect();
            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
            GameHost.Call("AttendancePopup", "Button_Close");
            CharacterDB db = ItemDB.Get_CharacterDB();
            // Months index monthEvents from zero, e.g. March uses index 2.
            MonthEvent month = GameObject.Find("MonthPopup").GetComponent<MonthPopup>().monthEvents[DateTime.Now.Month - 1];
            Assert.True(BoxTests.Shown("MonthPopup"));
            Assert.Contains(month.gemCount + " GEM", GameHost.Labels());
            int cash = db.Get_FinalCash();
            int gold = db.Get_FinalGold();
            int mails = db.Get_MailList().Count;
            try
            {
                StandInStore.pays = true;
                BoxTests.Tap("BuyButton");
            }
            finally
            {
                StandInStore.pays = false;
            }
            Assert.False(BoxTests.Shown("MonthPopup"));
            Assert.Contains(month.goldCount + " Gold", GameHost.Labels());
            Assert.Equal(cash + month.gemCount, db.Get_FinalCash());
            Assert.Equal(gold + month.goldCount, db.Get_FinalGold());
            Assert.Equal(mails + month.boxAmount, db.Get_MailList().Count);
            // The first mail after the purchase holds the package's box; boxAmount mails are added
            // in all.
            Assert.Equal(month.boxKey, db.Get_MailList()[mails].Get_ItemKey());

            // On revisit the popup stays hidden and gems are unchanged, so the package paid only
            // once.
            TestRun.Revisit();
            Assert.False(BoxTests.Shown("MonthPopup"));
            Assert.Equal(cash + month.gemCount, db.Get_FinalCash());
            object check = BoxTests.Saved(db, "monthEvent");
            // Moving purchedTime back one month makes the next visit count as a new month, so the
            // package is offered again.
            BoxTests.Saved(check, "purchedTime", ((DateTime)BoxTests.Saved(check, "purchedTime")).AddMonths(-1));
            TestRun.Revisit();
            Assert.True(BoxTests.Shown("MonthPopup"));
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }
}
