using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        private static readonly string[] gemProducts = { "gem40", "gem120", "gem280", "gem640", "gem1800" };

        /// <summary>
        /// The box slots take a tap (Click_BoxEvent), show the time left on their clock while opening, and hold a
        /// blank box until refreshed, as Unity's serializer fills the public [Serializable] field; each flying box is a
        /// button calling the cash shop's Button_FlyBox_A to _E for its index.
        /// </summary>
        private static void BoxButtons(RandomBoxObj[] slots, GameObject[] flyBoxes, CashShopPopup cashShop)
        {
            foreach (RandomBoxObj slot in slots)
            {
                Tappable(slot.gameObject, slot.Click_BoxEvent);
                slot.myRandomBox = new RandomBox(0, 0f);
                GameObject clock = Make("Clock", slot.transform, false);
                Wire(slot, ("clokObj", clock), ("clockText", Make<UnityEngine.UI.Text>("ClockText", clock.transform)));
            }
            EventDelegate.Callback[] taps = { cashShop.Button_FlyBox_A, cashShop.Button_FlyBox_B, cashShop.Button_FlyBox_C, cashShop.Button_FlyBox_D, cashShop.Button_FlyBox_E };
            for (int i = 0; i < flyBoxes.Length; i++)
            {
                Tappable(flyBoxes[i], taps[i]);
            }
        }

        /// <summary>Makes go a button (with its collider) that calls click.</summary>
        private static void Tappable(GameObject go, EventDelegate.Callback click)
        {
            go.AddComponent<BoxCollider>();
            go.AddComponent<UIButton>().onClick.Add(new EventDelegate(click));
        }

        /// <summary>The box HUD: name, picture and time left; the unlock button (with its block while another box
        /// opens), the gem and ad skip buttons with the cost and the skips left, the open button and the close button.</summary>
        private static RandomBoxHUD BoxHUD(Transform ui)
        {
            var hud = Make<RandomBoxHUD>("RandomBoxHUD", ui, false);
            Transform t = hud.transform;
            GameObject skips = Make("SkipButtons", t, false);
            UIButton gem = Button("GemSkipButton", skips.transform, hud.Button_GemSkip);
            UIButton ad = Button("ADSkipButton", skips.transform, hud.Button_ADSkip);
            UIButton tuto = Button("TutorialOpenButton", skips.transform, hud.Button_TutorialOpen);
            tuto.gameObject.SetActive(false);
            UIButton unlock = Captioned("UnlockButton", t, "Unlock", hud.Button_UnLock);
            UIButton open = Captioned("OpenButton", t, "Open", hud.OpenBox);
            return Wire(hud, ("boxName", Make<UILabel>("BoxName", t)), ("boxSprite", Make<UISprite>("BoxSprite", t)), ("boxLeftTime", Make<UILabel>("LeftTime", t)),
                ("skipButtons", skips), ("gemSkipObj", gem.gameObject), ("gemCostLabel", Make<UILabel>("GemCost", gem.transform)), ("gemBlock", Blocker("GemBlock", gem.transform)),
                ("adSkipLabel", Make<UILabel>("SkipsLeft", ad.transform)), ("adBlock", Blocker("ADBlock", ad.transform)), ("tutoOpenObj", tuto.gameObject),
                ("unlockButton", unlock.gameObject), ("unlockBlock", Blocker("UnlockBlock", unlock.transform)), ("tutoUnlockArrow", Make("TutoArrow", unlock.transform, false)),
                ("openboxButton", open.gameObject), ("closeButton", Button("CloseButton", t, hud.Button_Close)));
        }


        /// <summary>The box opening popup: the box model (its Animator's "BoxOpen" clip calls
        /// ShowBoxContents.AniClipEvent_ShowContents), the tap text, the reward popup with its grid and OK button, and
        /// the reward icon copied into the grid (kept under a hidden holder).</summary>
        private static RandomBoxPopup BoxPopup(Transform ui, Tutorial.TutorialHomeManager tutorial)
        {
            var popup = Make<RandomBoxPopup>("RandomBoxPopup", ui, false);
            Transform t = popup.transform;
            var box = Make<Animator>("Box", t);
            Wire(box.gameObject.AddComponent<AnimationEvent.ShowBoxContents>(), ("randomBoxPopup", popup));
            UILabel text = Make<UILabel>("TouchText", t);
            text.text = "Opening the box...";
            GameObject rewards = Make("RewardPopup", t, false);
            rewards.AddComponent<TweenScale>().enabled = false;
            Button("OkButton", rewards.transform, popup.Button_ClosePopup);
            var item = Make<RandomItem.RandomRewardItem>("RewardItem", Make("Prefabs", t, false).transform);
            GameObject equip = Make("EquipPanel", item.transform);
            GameObject count = Make("CountPanel", item.transform);
            Wire(item, ("itemSprite", Make<UISprite>("ItemSprite", item.transform)), ("equipPanel", equip), ("equipClass", Make<UISprite>("Class", equip.transform)),
                ("equipStar", Many<UISprite>("Star", equip.transform, 5)), ("countPanel", count), ("countLabel", Make<UILabel>("Count", count.transform)));
            return Wire(popup, ("myAnimator", box), ("meshRender", box.gameObject.AddComponent<SkinnedMeshRenderer>()), ("textObj", text.gameObject),
                ("rewardPopup", rewards), ("rewardGrid", Make<UIGrid>("RewardGrid", rewards.transform)), ("tutorialOKArrow", Make("TutoOKArrow", rewards.transform, false)),
                ("homeTutorialManager", tutorial), ("rewardItemPrefab", item.gameObject));
        }

        /// <summary>
        /// The cash shop, the home's and the inventory's: the gem, gold and box tabs (toggles in one group) over their
        /// panels. Gem buttons are named after their store product (gem40 ... gem1800) and show the local price; gold
        /// buttons 0-4 and box buttons 1-4 are named by their index in CashPurchPopup's tables; the free ad box, its
        /// button shown (with the "new" marks) when the box can be taken, else its timer; the odds popup with a label per
        /// box, the loading panel, the close button.
        /// </summary>
        private static CashShopPopup CashShop(Transform ui, PurchedPopup purched)
        {
            var shop = Make<CashShopPopup>("CashShopPopup", ui, false);
            Transform t = shop.transform;
            GameObject gemPanel = Make("GemPanel", t, false);
            GameObject goldPanel = Make("GoldPanel", t, false);
            GameObject boxPanel = Make("BoxPanel", t, false);
            UILabel[] prices = new UILabel[gemProducts.Length];
            for (int i = 0; i < gemProducts.Length; i++)
            {
                UIButton buy = null;
                buy = Button(gemProducts[i], gemPanel.transform, () => shop.Button_RequestPurch(buy.gameObject));
                ShopItem(buy, int.Parse(gemProducts[i].Substring(3)), 10222222);
                prices[i] = Make<UILabel>("Price", buy.transform);
            }
            for (int i = 0; i < CashPurchPopup.goldProudcts.Length; i++)
            {
                UIButton buy = null;
                buy = Button(i.ToString(), goldPanel.transform, () => shop.Button_GoldPurch(buy.gameObject));
                ShopItem(buy, CashPurchPopup.goldProudcts[i].goldObtain, 10111111);
                Make<UILabel>("Cost", buy.transform).text = CashPurchPopup.goldProudcts[i].gemCost + " GEM";
            }
            GameObject adBox = Make("0", boxPanel.transform);
            UIButton adButton = Button("ADButton", adBox.transform, shop.Button_AdBoxPurch);
            for (int i = 1; i < CashPurchPopup.boxProducts.Length; i++)
            {
                UIButton buy = null;
                buy = Button(i.ToString(), boxPanel.transform, () => shop.Button_RequestBoxPurch(buy.gameObject));
                Make<UILabel>("Cost", buy.transform).text = CashPurchPopup.boxProducts[i].cost + " GEM";
            }
            var rating = Make<RandomBoxRatingPopup>("RandomBoxRatingPopup", t, false);
            rating.BoxRewardInfos = Many<UILabel>("Reward", rating.transform, 5);
            Button("CloseButton", rating.transform, rating.Button_Close);
            Button("OddsButton", boxPanel.transform, rating.Init_Popup);
            Wire(shop, ("gemPanel", gemPanel), ("goldPanel", goldPanel), ("boxPanel", boxPanel), ("gemLabel", prices), ("purchedPopup", purched), ("ratingPopup", rating),
                ("newBox", Make("NewBox", boxPanel.transform, false)), ("newAdBox", adButton.gameObject), ("timerLabel", Make<UILabel>("Timer", adBox.transform, false)),
                ("adSpriteObj", Make("ADSprite", adButton.transform, false)), ("goldDisablePanel", Many<Transform>("GoldDisable", goldPanel.transform, 4, false).Select(d => d.gameObject).ToList()),
                ("boxDisablePanel", Many<Transform>("BoxDisable", boxPanel.transform, 4, false).Select(d => d.gameObject).ToList()), ("loadingPanel", Make("LoadingPanel", t, false)));
            (string Name, EventDelegate.Callback Open)[] tabs = { ("gemToggle", shop.Button_Gem), ("goldToggle", shop.Button_Gold), ("boxToggle", shop.Button_Box) };
            foreach ((string name, EventDelegate.Callback open) in tabs)
            {
                UIToggle tab = Button(name, t, open).gameObject.AddComponent<UIToggle>();
                tab.group = 2;
                Wire(shop, (name, tab));
            }
            Button("CloseButton", t, shop.Button_ClosePopup);
            return shop;
        }

        /// <summary>A shop button's CashShopItem: its label shows amount and the word of suffixKey; no bonus is offered
        /// (its label stays empty).</summary>
        private static void ShopItem(UIButton button, int amount, int suffixKey)
        {
            Wire(button.gameObject.AddComponent<CashShopItem>(), ("purchItemLabel", Make<UILabel>("Item", button.transform)), ("purchFormat", "{0} {1}"),
                ("purchAmount", amount), ("purchSuffixKey", suffixKey), ("bonusLabel", Make<UILabel>("Bonus", button.transform)), ("bonnusFormat", string.Empty));
        }

        /// <summary>The receipt shown after a purchase: the bought money, the box, or the month's package.</summary>
        private static PurchedPopup Purched(Transform ui)
        {
            var popup = Make<PurchedPopup>("PurchedPopup", ui, false);
            Transform t = popup.transform;
            UISprite item = Make<UISprite>("PurchItem", t, false);
            UISprite box = Make<UISprite>("BoxPurchItem", t, false);
            GameObject month = Make("Month", t, false);
            Button("CloseButton", t, popup.Button_Close);
            return Wire(popup, ("purchItem", item), ("purchAmountLabel", Make<UILabel>("Amount", item.transform)), ("boxPurchItem", box),
                ("boxPurchLabel", Make<UILabel>("BoxName", box.transform)), ("monthObj", month), ("monthGemSprite", Make<UISprite>("GemSprite", month.transform)),
                ("monthGoldSprite", Make<UISprite>("GoldSprite", month.transform)), ("monthBoxSprite", Make<UISprite>("BoxSprite", month.transform)),
                ("monthGemLabel", Make<UILabel>("Gem", month.transform)), ("monthGoldLabel", Make<UILabel>("Gold", month.transform)), ("monthBoxLabel", Make<UILabel>("Box", month.transform)));
        }

        /// <summary>The month's package: title, gems, gold, box, price, the buy and close buttons and the
        /// "not today" toggle.</summary>
        private static MonthPopup Month(Transform ui, PurchedPopup purched)
        {
            var popup = Make<MonthPopup>("MonthPopup", ui, false);
            Transform t = popup.transform;
            UIToggle dontShow = Make<UIToggle>("DontShowToggle", t);
            dontShow.gameObject.AddComponent<BoxCollider>();
            Make<UILabel>("Label", dontShow.transform).text = "Don't show today";
            dontShow.onChange.Add(new EventDelegate(popup.Button_DontShowDay));
            Button("BuyButton", t, popup.Button_RequestPurch);
            Button("CloseButton", t, popup.Button_Close);
            return Wire(popup, ("monthTitleLabel", Make<LocalizeLabel>("Title", t)), ("gemLabel", Make<UILabel>("Gem", t)), ("goldLabel", Make<UILabel>("Gold", t)),
                ("boxSprite", Make<UISprite>("BoxSprite", t)), ("boxLabel", Make<UILabel>("Box", t)), ("priceLabel", Make<UILabel>("Price", t)),
                ("dontShowToggle", dontShow), ("purchedPopup", purched));
        }

        /// <summary>"Not enough gems": go to the shop, or close.</summary>
        private static GemRequirePopup GemRequire(Transform ui)
        {
            var popup = Make<GemRequirePopup>("GemRequirePopup", ui, false);
            Make<UILabel>("Label", popup.transform).text = "Not enough gems.";
            Button("GoShopButton", popup.transform, popup.Button_GoShop);
            Button("CloseButton", popup.transform, popup.Button_Close);
            return popup;
        }
    }
}
