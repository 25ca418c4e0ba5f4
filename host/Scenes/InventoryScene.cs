using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The inventory scene: InventoryUIManager with its money buttons, the three enchant
        /// materials, the wear, bike and consumable tabs (the wear and bike grids with their
        /// category toggles 0 to 6, the six consumables), the active and passive consumable slots,
        /// the stat gauges, the rider's place, the upgrade, dismantle and home buttons with their
        /// blockers, the left popup, the item cell template (hidden), the tutorial marks (the
        /// tutorial panel's Button_Next points the arrow at the tutorial item) and the popups it
        /// closes, hidden (the cash shop and the not-enough-gems popup as the home builds them); a SoundMgr.
        /// </summary>
        [Scene("InventoryScene")]
        private static void BuildInventory()
        {
            // The AudioSource is added before SoundMgr, so it is already there when SoundMgr
            // starts.
            GameObject sound = Make("SoundMgr");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundMgr>();
            var manager = Make<InventoryUIManager>("InventoryUIManager");
            Transform ui = manager.transform;

            // The money labels sit on the buttons' own objects.
            Wire(manager, ("goldLabel", Button("Button_Gold", ui, manager.Button_Gold).gameObject.AddComponent<UILabel>()),
                ("cashLabel", Button("Button_Cash", ui, manager.Button_Cash).gameObject.AddComponent<UILabel>()),
                ("enchantMaterials", Many<MaterialItem>("Material", ui, 3, setup: m => Fill(m))));

            GameObject wearTab = Make("WearTab", ui, false);
            GameObject bikeTab = Make("BikeTab", ui, false);
            GameObject itemTab = Make("ItemTab", ui, false);
            UIToggle[] tabs =
            {
                Button("Tab_Wear", ui, manager.Button_Wear).gameObject.AddComponent<UIToggle>(), Button("Tab_Bike", ui, manager.Button_Bike).gameObject.AddComponent<UIToggle>(),
                Button("Tab_Item", ui, manager.Button_ConsumItem).gameObject.AddComponent<UIToggle>()
            };
            // Groups 11 and 12 keep the wear and bike toggles apart, so each tab keeps its own
            // checked category. The handler reads UIButton.current to learn which category was
            // tapped.
            UIToggle[] wearToggles = Categories(wearTab.transform, 11, () => manager.Button_WearMiddle(UIButton.current.gameObject));
            UIToggle[] bikeToggles = Categories(bikeTab.transform, 12, () => manager.Button_BikeMiddle(UIButton.current.gameObject));
            var wearPanel = Make<UIPanel>("WearPanel", wearTab.transform);
            var bikePanel = Make<UIPanel>("BikePanel", bikeTab.transform);
            var wearGrid = Make<UIGrid>("WearGrid", wearPanel.transform);
            var bikeGrid = Make<UIGrid>("BikeGrid", bikePanel.transform);
            foreach (UIGrid grid in new[] { wearGrid, bikeGrid })
            {
                grid.gameObject.AddComponent<UICenterOnChild>();
            }
            foreach (CONSUM_KEY key in consumableEffects.Keys)
            {
                // The object name uses the key's number, e.g. "Consum_" plus the CONSUM_KEY value.
                var item = Make<ConsumableItemUI>("Consum_" + (int)key, itemTab.transform);
                item.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(item.Button_Equip));
                GameObject equipped = Blocker("EquipBlock", item.transform);
                equipped.AddComponent<UILabel>().text = "Equipped";
                Fill(Wire(item, ("inventoryUIManager", manager), ("itemKey", key), ("parameter", consumableEffects[key]),
                    ("equipBlock", equipped), ("countBlock", Blocker("CountBlock", item.transform))));
            }

            UIButton upgrade = Make<UIButton>("Button_Upgrade", ui);
            upgrade.onClick.Add(new EventDelegate(manager.Button_Upgrade));
            UIButton disassemble = Make<UIButton>("Button_Disassemble", ui);
            disassemble.onClick.Add(new EventDelegate(manager.Button_Disassemble));
            UIButton home = Make<UIButton>("Button_Home", ui);
            home.onClick.Add(new EventDelegate(manager.Button_GoHomeScene));
            GameObject tutorial = Make("InventoryTutorial", ui, false);
            Make<UILabel>("Label", tutorial.transform).text = "Your new helmet is here: tap Next, then wear it.";
            UIButton next = Make<UIButton>("Button_Next", tutorial.transform);
            // The tutorial step runs first, then the panel hides.
            next.onClick.Add(new EventDelegate(manager.Progress_TutoWearItems));
            next.onClick.Add(new EventDelegate(() => tutorial.SetActive(false)));

            Wire(manager, ("blockPanel", Make("BlockPanel", ui, false)), ("modelPosition", Make("ModelPosition", ui).transform),
                ("panels", new[] { wearTab, bikeTab, itemTab }), ("wearGrid", wearGrid), ("bikeGrid", bikeGrid),
                ("wearScrollView", wearPanel.gameObject.AddComponent<UIScrollView>()), ("bikeScrollView", bikePanel.gameObject.AddComponent<UIScrollView>()),
                ("wearToggles", wearToggles), ("wearPanel", wearPanel), ("bikeToggles", bikeToggles), ("bikePanel", bikePanel),
                ("inventoryLeftPopup", LeftPopup(ui)), ("totalAbility", Make<TotalAbility>("TotalAbility", ui)),
                ("gages", ((CHAR_STAT[])Enum.GetValues(typeof(CHAR_STAT))).Select(stat =>
                {
                    var gage = Make<GageStatInfo>("Gage_" + stat, ui);
                    // The label's TextKey is the stat's enum value.
                    Make<UILabel>("statLbel", gage.transform).TextKey = (int)stat;
                    GameObject modifier = Make("modifierLabel", gage.transform, false);
                    modifier.AddComponent<TweenPosition>().enabled = false;
                    modifier.AddComponent<TweenAlpha>().enabled = false;
                    // "statLbel" resolves to the stat label. This lookup runs before the
                    // modifier's UILabel is added, and the modifier object is inactive, which
                    // GetComponentInChildren without true skips.
                    return Fill(Wire(gage, ("statKey", stat), ("statLbel", gage.GetComponentInChildren<UILabel>()),
                        ("modifierLabel", modifier.AddComponent<UILabel>())));
                }).ToArray()),
                ("activeItemSlot", ConsumableSlot("ActiveItemSlot", ui, ConsumableItemSlot.ConsumableItem.Active, manager)),
                ("passiveItemSlot", ConsumableSlot("PassiveItemSlot", ui, ConsumableItemSlot.ConsumableItem.Passive, manager)),
                ("cashShopPopup", CashShop(ui, Purched(ui))), ("itemPrefab", ItemCell(Make("Templates", ui, false).transform, manager)),
                ("upgradeDisableObj", Blocker("UpgradeDisable", upgrade.transform)),
                ("disassembleDisableObj", Blocker("DisassembleDisable", disassemble.transform)),
                ("gemRequirePopup", GemRequire(ui)), ("profile", Make<ProfilePopup>("ProfilePopup", ui, false)),
                ("tutoItemArrowObj", Make("TutoItemArrow", ui, false)), ("inventoryTutorial", tutorial),
                ("toturialMainDisable", Blocker("TutorialHomeDisable", home.transform)), ("toturialMainArrowObj", Make("TutorialHomeArrow", ui, false)),
                ("tutoToggles", new[] { tabs[1], tabs[2] }.Concat(wearToggles).ToArray()), ("tutoWearScrollView", wearPanel.GetComponent<UIScrollView>()));
        }

        /// <summary>The consumables in the tab's order, with their effect as the race's passive popup tells it.</summary>
        private static readonly System.Collections.Generic.Dictionary<CONSUM_KEY, string> consumableEffects = new System.Collections.Generic.Dictionary<CONSUM_KEY, string>
        {
            { CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00, "MAX HP" }, { CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01, "MAX POWER" }, { CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02, "MAX SPEED" },
            { CONSUM_KEY.CONSUMABLEITEM_PASSIVE_00, "HP+ 20%" }, { CONSUM_KEY.CONSUMABLEITEM_PASSIVE_01, "POWER+ 20%" }, { CONSUM_KEY.CONSUMABLEITEM_PASSIVE_02, "SPEED+ 20%" }
        };

        /// <summary>The item cell the grids copy: grade badge, icon, stars, upgrade gauge and label,
        /// level cap and stat labels, the "Equipped" mark; its body previews or chooses the item,
        /// its Button_Equip equips it.</summary>
        private static ItemInfoUI ItemCell(Transform parent, InventoryUIManager manager)
        {
            var cell = Make<ItemInfoUI>("ItemInfo", parent);
            cell.inventoryUIManger = manager;
            // Tapping the body calls Button_ItemClick; the separate Button_Equip child calls
            // Button_Click.
            cell.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(cell.Button_ItemClick));
            GameObject infos = Make("itemInfos", cell.transform);
            GameObject state = Make("itemState", cell.transform, false);
            Wire(cell, ("itemInfos", infos), ("selectMark", Make("selectMark", cell.transform, false)),
                ("isNewItem", Make("isNewItem", cell.transform, false)), ("equipButton", Make("equipButton", cell.transform, false)),
                ("lvCapBlock", Make("lvCapBlock", cell.transform, false)), ("itemState", state), ("stateSprite", state.AddComponent<UISprite>()),
                ("tutoEquipBlockObj", Blocker("tutoEquipBlockObj", cell.transform)),
                ("stars", Many<UISprite>("Star", infos.transform, 5)), ("upgradeLabel", Make<UILabel>("upgradeLabel", infos.transform)),
                ("upgradeGage", Make<UISlider>("upgradeGage", infos.transform)), ("statLabel", Make<UILabel>("statLabel", infos.transform)),
                ("statNumberLabel", Make<UILabel>("statNumberLabel", infos.transform)));
            Make<UIButton>("Button_Equip", cell.transform).onClick.Add(new EventDelegate(cell.Button_Click));
            // "equipButton" exists only because the Wire above made it, so this lookup must come
            // after it.
            cell.transform.Find("equipButton").gameObject.AddComponent<UILabel>().text = "Equipped";
            return Fill(cell);
        }

        /// <summary>The left popup, hidden: the upgrade panel (material, price, upgrade button) and
        /// the dismantle panel (five slots, three returned materials, price, dismantle button).</summary>
        private static InventoryLeftPopup LeftPopup(Transform parent)
        {
            var popup = Make<InventoryLeftPopup>("InventoryLeftPopup", parent, false);
            GameObject upgrade = Make("UpgradePanel", popup.transform);
            GameObject disassemble = Make("DisassemblePanel", popup.transform);
            Make<UIButton>("Button_UpgradeItem", upgrade.transform).onClick.Add(new EventDelegate(popup.Button_Upgrade));
            Make<UIButton>("Button_DisassembleItems", disassemble.transform).onClick.Add(new EventDelegate(popup.Button_Disassemble));
            Make<UIButton>("Button_Close", popup.transform).onClick.Add(new EventDelegate(popup.Button_Close));
            Wire(popup, ("upgradePanel", upgrade), ("disassemblePanel", disassemble),
                ("upgradeMaterialSprite", Make<UISprite>("upgradeMaterialSprite", upgrade.transform)),
                ("upgradeMaterialLabel", Make<UILabel>("upgradeMaterialLabel", upgrade.transform)),
                ("upgradePriceLabel", Make<UILabel>("upgradePriceLabel", upgrade.transform)),
                ("disassemblePriceLabel", Make<UILabel>("disassemblePriceLabel", disassemble.transform)),
                ("disassembleRewards", Many<DisassembleReward>("Reward", disassemble.transform, 3, setup: r => Fill(r))),
                ("disassembleSlots", Many<DisassembleSlot>("DisassembleSlot", disassemble.transform, 5, setup: slot =>
                {
                    // The slot's item view starts hidden and carries the remove button.
                    GameObject item = Make("noneItem", slot.transform, false);
                    Make<UIButton>("Button_Remove", item.transform).onClick.Add(new EventDelegate(slot.Button_RemoveItem));
                    Wire(slot, ("popup", popup), ("noneItem", item), ("upgradeStars", Many<UISprite>("Star", item.transform, 5)),
                        ("itemSprite", Make<UISprite>("itemSprite", item.transform)), ("itemGradeBadge", Make<UISprite>("itemGradeBadge", item.transform)));
                })));
            return Fill(popup);
        }

        /// <summary>An active or passive consumable slot: the item's sprite, the label shown while
        /// empty, the remove button and the add button (which opens the consumables tab).</summary>
        private static ConsumableItemSlot ConsumableSlot(string name, Transform parent, ConsumableItemSlot.ConsumableItem type, InventoryUIManager manager)
        {
            var slot = Make<ConsumableItemSlot>(name, parent);
            UIButton remove = Make<UIButton>("Button_Remove", slot.transform);
            remove.onClick.Add(new EventDelegate(slot.Button_RemoveItem));
            UIButton add = Make<UIButton>("Button_Add", slot.transform);
            // The add button opens the consumables tab through the same handler as the tab itself.
            add.onClick.Add(new EventDelegate(manager.Button_ConsumItem));
            UILabel empty = Make<UILabel>("consumLableObj", slot.transform);
            // The text reads, e.g., "Active item: empty".
            empty.text = type + " item: empty";
            return Fill(Wire(slot, ("itemType", type), ("inventoryUIManager", manager), ("removeButtonObj", remove.gameObject),
                ("addButtonObj", add.gameObject), ("consumLableObj", empty.gameObject)));
        }

        /// <summary>
        /// The race-ready popup's consumable page, hidden, opened by the popup's Button_Consumable:
        /// the six consumables (a tap sets one in its slot; none owned, its collider is off), the
        /// active and passive slots with their remove buttons, and the close button.
        /// </summary>
        private static GameObject RaceConsumables(RaceReadyPopup popup)
        {
            Make<UIButton>("Button_Consumable", popup.transform).onClick.Add(new EventDelegate(popup.Button_ConsumablePopup));
            GameObject page = Make("ConsumablePopup", popup.transform, false);
            Make<UIButton>("Button_Close", page.transform).onClick.Add(new EventDelegate(popup.Button_CounsumableClose));
            ConsumableItemPopupSlot[] slots = new[] { ConsumableItemSlot.ConsumableItem.Active, ConsumableItemSlot.ConsumableItem.Passive }.Select(type =>
            {
                var slot = Make<ConsumableItemPopupSlot>(type + "ItemSlot", page.transform);
                UIButton remove = Make<UIButton>("Button_Remove", slot.transform);
                remove.onClick.Add(new EventDelegate(slot.Button_RemoveItem));
                UILabel empty = Make<UILabel>("itemLabel", slot.transform);
                empty.text = type + " item: empty";
                return Fill(Wire(slot, ("itemType", type), ("itemLabel", empty), ("removeButton", remove.gameObject)));
            }).ToArray();
            foreach (CONSUM_KEY key in consumableEffects.Keys)
            {
                var item = Make<ConsumableItemPopupUI>("Consum_" + (int)key, page.transform);
                item.gameObject.AddComponent<BoxCollider>();
                item.gameObject.AddComponent<UISprite>();
                UIButton add = item.gameObject.AddComponent<UIButton>();
                add.onClick.Add(new EventDelegate(item.Button_AddItem));
                // Button_AddItem is added first, so the item is set before both slots refresh.
                add.onClick.AddRange(slots.Select(slot => new EventDelegate(slot.Refresh_Slot)));
                Fill(Wire(item, ("itemKey", key)));
            }
            return page;
        }

        /// <summary>The inventory rider: a blank model carrying ShopInvenChar and its Animator, one per character.</summary>
        [Prefab(Defines.ShopInvenCharPath.SteveInvenChar), Prefab(Defines.ShopInvenCharPath.DevitoInvenChar), Prefab(Defines.ShopInvenCharPath.MarieInvenChar)]
        private static GameObject BuildInventoryRider(string path)
        {
            GameObject rider = Make(System.IO.Path.GetFileName(path));
            rider.AddComponent<Animator>();
            rider.AddComponent<ShopInvenChar>();
            return rider;
        }

        /// <summary>The category toggles 0 to 6 of a tab, one group, each calling click.</summary>
        private static UIToggle[] Categories(Transform parent, int group, EventDelegate.Callback click)
        {
            // The toggles are named "0" to "6", each with the same handler.
            return Enumerable.Range(0, 7).Select(i =>
            {
                UIToggle toggle = Button(i.ToString(), parent, click).gameObject.AddComponent<UIToggle>();
                // All seven share one group, so only one category per tab is checked.
                toggle.group = group;
                return toggle;
            }).ToArray();
        }
    }
}
