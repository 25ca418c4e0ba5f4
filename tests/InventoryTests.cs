/*
 * Drives the inventory scene by tapping named objects, then checks both the cells on screen and
 * the CharacterDB behind them. Each inventory test starts with OpenInventory, which makes a fresh
 * player, gives items and loads the scene. The helpers then read cells by grid index, so every
 * index depends on Steve's wear-list order and on what was given. Taps run in the order listed,
 * and each assertion relies on the state the earlier taps left. Saving is checked by calling
 * TestRun.Restart and reading the database again.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J24-J27: the inventory (equip and preview, upgrade, dismantle, consumables) and the
    /// rules they rest on.</summary>
    public class InventoryTests
    {
        /// <summary>
        /// Item keys used to give items and to check what is equipped; the tests reach their cells
        /// only through the grid positions they take.
        /// </summary>
        private const int BasicHelmet = 42020202, CHelmet = 42020403, DHelmet = 42020204, WearSet = 42010001;
        /// <summary>
        /// The upgrade material whose count Get_MaterialCount reports; upgrades spend it and
        /// disassembly gives it.
        /// </summary>
        private const int Panel = 10700009;
        private const ITEM_TYPE Helmet = ITEM_TYPE.EQUIP_WEAR_HELMET;

        /// <summary>A new player past the tutorial, playing Steve, given what give adds, in the
        /// inventory scene. Steve's wear list: helmets first, then jersey, pants, gloves, shoes,
        /// pads, sets, then four blank cells.</summary>
        private static CharacterDB OpenInventory(Action<CharacterDB> give = null)
        {
            // A fresh player comes first, so nothing given by an earlier test carries over.
            TestRun.NewPlayer();
            GlobalDataManager.GetInstance().Set_CharacterEnum = KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE;
            ItemDB.Set_TutorialVersion((int)ETUTORIAL_VERSION.END);
            // The database is taken after the character and tutorial key are set, so give works on
            // Steve's data.
            CharacterDB db = ItemDB.Get_CharacterDB();
            give?.Invoke(db);
            // The scene loads after give has run, so its grids are built from the given items; the
            // short wait lets the load finish.
            UnityEngine.SceneManagement.SceneManager.LoadScene("InventoryScene");
            GameHost.Wait(0.1f);
            return db;
        }

        private static void Tap(params string[] paths)
        {
            // Taps run one after another, so a later path can name an object that an earlier tap
            // opened or filled.
            foreach (string path in paths)
            {
                GameHost.Tap(path);
            }
        }

        private static ItemInfoUI Cell(int index, string grid = "WearGrid")
        {
            // GetChild throws if the index is past the grid's cells, and GameObject.Find returns
            // null if no object has that name, so a wrong index or grid fails at once.
            return GameObject.Find(grid).transform.GetChild(index).GetComponent<ItemInfoUI>();
        }

        private static string[] Stars(ItemInfoUI cell)
        {
            // Reads the sprite names of Star0 to Star4 in order, ready to compare with StarsOn.
            return Enumerable.Range(0, 5).Select(i => cell.transform.Find("itemInfos/Star" + i).GetComponent<UISprite>().spriteName).ToArray();
        }

        private static string[] StarsOn(int count)
        {
            // For example, a count of 2 gives on, on, off, off, off.
            return Enumerable.Range(0, 5).Select(i => i < count ? "icon-Star_on" : "icon-Star_off").ToArray();
        }

        [Fact]
        public void J24_TabsListOwnedItems_PreviewDoesNotEquip_TapEquipsAndSaves_EscapeGoesHome()
        {
            CharacterDB db = OpenInventory(d => ItemDB.Set_ObtainItem(CHelmet));
            ItemInfoUI helmet = Cell(1);
            // Six starting wear items, plus one given helmet, plus four blank cells.
            Assert.Equal(6 + 1 + 4, GameObject.Find("WearGrid").transform.childCount);
            Assert.Equal(CHelmet, helmet.Get_ItemData().itemID);
            Assert.Equal("Icon_Grade_C", helmet.transform.Find("gradeBadge").GetComponent<UISprite>().spriteName);
            Assert.Equal(StarsOn(1), Stars(helmet));
            Assert.Equal("Lv.1", helmet.transform.Find("lvCapLabel").GetComponent<UILabel>().text);

            // Tapping the cell only previews the item; the saved helmet is still the basic one.
            Tap("WearGrid/1");
            Assert.Equal(CHelmet, UnityEngine.Object.FindObjectOfType<ShopInvenChar>().iShopProductHelmatIdx);
            Assert.Equal(BasicHelmet, db.Get_EquipedItemID(Helmet));

            // The durability gauge is the GageStatInfo whose stat key is RUNSPEED; Single throws
            // unless exactly one gauge matches.
            GageStatInfo durability = UnityEngine.Object.FindObjectsOfType<GageStatInfo>().Single(g => g.Check_StatKey(CHAR_STAT.RUNSPEED));
            UISlider wearGage = durability.transform.Find("wearGage").GetComponent<UISlider>();
            float before = wearGage.value;
            // Equipping the C helmet raises this gauge and moves the equipped mark from cell 0 to
            // cell 1.
            Tap("WearGrid/1/Button_Equip");
            Assert.Equal(CHelmet, db.Get_EquipedItemID(Helmet));
            Assert.True(wearGage.value > before);
            Assert.True(helmet.Check_Equip());
            Assert.False(Cell(0).Check_Equip());

            Tap("Tab_Bike");
            // Counts the filled bike cells that are marked equipped; blank cells have no item data
            // and are skipped.
            Assert.Equal(6, GameObject.Find("BikeGrid").GetComponentsInChildren<ItemInfoUI>().Count(c => c.Get_ItemData() != null && c.Check_Equip()));

            // Escape takes the player home after the wait; Restart then reloads the save, which
            // proves the equip was stored.
            GameHost.Execute("key Escape", TextWriter.Null);
            GameHost.Wait(3f);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            TestRun.Restart();
            Assert.Equal(CHelmet, ItemDB.Get_CharacterDB().Get_EquipedItemID(Helmet));
        }

        [Fact]
        public void J25_Upgrade_SpendsMaterialAndGold_AndAddsAStar()
        {
            // One star here costs 2 panels and 100 gold, so 6 panels become 4 and the 1000
            // starting gold becomes 900; the label shows 6/2 as owned over needed.
            CharacterDB db = OpenInventory(d => d.Add_ItemCount(Panel, 6));
            Tap("Button_Upgrade", "WearGrid/0");
            Assert.Contains("6/2", GameHost.Labels());
            Assert.Contains("100", GameHost.Labels());

            Tap("Button_UpgradeItem");
            Assert.Equal(2, Cell(0).Get_ItemData().curEnchantVal);
            Assert.Equal(StarsOn(2), Stars(Cell(0)));
            Assert.Equal(4, db.Get_MaterialCount(Panel));
            Assert.Equal(900, db.Get_FinalGold());
            Assert.Contains("X4", GameHost.Labels());
        }

        /// <summary>Each star takes the table's material (2, 3, 4, 5 for a D helmet) and price;
        /// what is owned goes in towards the next star; five stars is the cap.</summary>
        [Fact]
        public void Upgrade_CostPerStar_PartialMaterialCounts_CapIsFiveStars()
        {
            CharacterDB db = OpenInventory(d => d.Add_ItemCount(Panel, 3));
            ItemData helmet = db.Get_WearItemData()[0][0];
            // The first upgrade spends 2 of the 3 panels. The second has only 1 panel of the 3 it
            // needs, which goes in as progress while 100 more gold is charged.
            Tap("Button_Upgrade", "WearGrid/0", "Button_UpgradeItem", "Button_UpgradeItem");
            Assert.Equal(2, helmet.curEnchantVal);
            Assert.Equal(1, helmet.enchantCount);
            Assert.Equal(0, db.Get_MaterialCount(Panel));
            Assert.Equal(800, db.Get_FinalGold());
            // One of three panels toward the next star shows as 33/100.
            Assert.Contains("33/100", GameHost.Labels());

            db.Add_ItemCount(Panel, 20);
            // The three stars left need 3, 4 and 5 panels; the 1 panel already put in cuts the
            // first cost to 2, leaving 20-2-4-5=9 and 800-300=500 gold.
            Tap("Button_UpgradeItem", "Button_UpgradeItem", "Button_UpgradeItem");
            Assert.Equal(5, helmet.curEnchantVal);
            Assert.Equal(20 - 2 - 4 - 5, db.Get_MaterialCount(Panel));
            Assert.Equal(500, db.Get_FinalGold());

            // At five stars a tap shows MAX and spends nothing.
            Tap("Button_UpgradeItem");
            Assert.Equal(5, helmet.curEnchantVal);
            Assert.Equal(9, db.Get_MaterialCount(Panel));
            Assert.Equal(500, db.Get_FinalGold());
            Assert.Contains("MAX", GameHost.Labels());
        }

        [Fact]
        public void Upgrade_IsRefused_WithoutMaterial_ShortOfGold_AndForSetItems()
        {
            CharacterDB db = OpenInventory(d => ItemDB.Set_ObtainItem(WearSet));
            ItemData helmet = db.Get_WearItemData()[0][0];
            // With no panels the upgrade is refused for lack of material.
            Tap("Button_Upgrade", "WearGrid/0", "Button_UpgradeItem");
            Assert.Contains("There is not enough Materials.", GameHost.Labels());

            db.Add_ItemCount(Panel, 5);
            // Spending 950 leaves 50 gold, below the 100 price, so this refusal is for gold and
            // nothing changes.
            ItemDB.Process_SpendMoneyType(TYPE_KEY.RESOURCE_GOLD, 950);
            Tap("Button_UpgradeItem");
            Assert.Contains("There is not enough Gold.", GameHost.Labels());
            Assert.Equal(1, helmet.curEnchantVal);
            Assert.Equal(5, db.Get_MaterialCount(Panel));
            Assert.Equal(50, db.Get_FinalGold());

            // With only the set given, the set sits in cell 6, after the six starting items.
            Tap("WearGrid/6");
            Assert.Contains("Set items can't be upgraded.", GameHost.Labels());
            Assert.False(Cell(6).transform.Find("itemState").gameObject.activeSelf);
        }

        [Fact]
        public void J26_Disassemble_TakesChosenItemsAway_GivesTheirMaterial_ForTheirPrice()
        {
            CharacterDB db = OpenInventory(d =>
            {
                ItemDB.Set_ObtainItem(CHelmet);
                ItemDB.Set_ObtainItem(DHelmet);
            });
            // Two chosen helmets yield 3 panels in all and cost 150 gold.
            Tap("Button_Disassemble", "WearGrid/1", "WearGrid/2");
            Assert.Contains("X3", GameHost.Labels());
            Assert.Contains("150", GameHost.Labels());

            Tap("Button_DisassembleItems");
            Assert.Equal(new[] { BasicHelmet }, db.Get_WearItemData()[0].Select(i => i.itemID));
            Assert.Equal(3, db.Get_MaterialCount(Panel));
            Assert.Equal(850, db.Get_FinalGold());
            // The two removed helmets leave six items and four blank cells.
            Assert.Equal(6 + 4, GameObject.Find("WearGrid").transform.childCount);
            Assert.Contains("X3", GameHost.Labels());
        }

        [Fact]
        public void Disassemble_EquippedAndSetItems_CannotBeChosen()
        {
            CharacterDB db = OpenInventory(d => ItemDB.Set_ObtainItem(WearSet));
            // Cell 0 holds the equipped basic helmet and cell 6 the set; none of these taps may
            // queue an item for disassembly.
            Tap("Button_Disassemble", "WearGrid/0", "WearGrid/6", "WearGrid/6/Button_Equip");
            Assert.False(GameObject.Find("DisassembleSlot0").transform.Find("noneItem").gameObject.activeSelf);
            Assert.Contains("Equipped and set items can't be disassembled.", GameHost.Labels());

            Tap("Button_DisassembleItems");
            // All seven wear items remain and the gold is untouched, so the disassemble button did
            // nothing.
            Assert.Equal(7, db.Get_WearItemData().Sum(l => l.Count));
            Assert.Equal(1000, db.Get_FinalGold());
        }

        /// <summary>J27 on a consumable page (the inventory's item tab or the race-ready popup's), with one of 22000000
        /// and 22000010 owned: a consumable none is owned of is not set; a tap sets each owned one in its slot (active,
        /// passive); the remove button of the slot of type removed takes its item out, the other stays, and the slot
        /// shows empty.</summary>
        private static void SetAndTakeOutConsumables(CharacterDB db, ConsumableItemSlot.ConsumableItem removed)
        {
            // Picks which slot's expectations apply after the remove button.
            bool active = removed == ConsumableItemSlot.ConsumableItem.Active;
            // This consumable is not owned, so the tap leaves the active slot at 0.
            Tap("Consum_22000001");
            Assert.Equal(0, db.useActiveItem);

            Tap("Consum_22000000", "Consum_22000010");
            Assert.Equal(22000000, db.useActiveItem);
            Assert.Equal(22000010, db.usePassiveItem);
            Assert.DoesNotContain(removed + " item: empty", GameHost.Labels());

            Tap(removed + "ItemSlot/Button_Remove");
            // Only the removed slot is cleared. Removing Active gives 0 and 22000010; removing
            // Passive gives 22000000 and 0.
            Assert.Equal(active ? 0 : 22000000, db.useActiveItem);
            Assert.Equal(active ? 22000010 : 0, db.usePassiveItem);
            Assert.Contains(removed + " item: empty", GameHost.Labels());
        }

        [Fact]
        public void J27_ConsumablesSetInActiveAndPassiveSlots_TakenOut_NoneLeftCannotBeSet()
        {
            CharacterDB db = OpenInventory(d =>
            {
                ItemDB.Set_ObtainItem(22000000);
                ItemDB.Set_ObtainItem(22000010);
            });
            Tap("Tab_Item");
            SetAndTakeOutConsumables(db, ConsumableItemSlot.ConsumableItem.Active);
        }

        [Fact]
        public void J27_RaceReadyPopup_SetsAndTakesOutConsumables_NoneLeftCannotBeSet()
        {
            // Here the items are given by count through the database, before the home opens.
            TestRun.EnterHome(db =>
            {
                db.Add_ItemCount(22000000, 1);
                db.Add_ItemCount(22000010, 1);
            });
            Tap("Menu_Steve_Street/STREET_RACE", "Button_Consumable");
            SetAndTakeOutConsumables(ItemDB.Get_CharacterDB(), ConsumableItemSlot.ConsumableItem.Passive);
        }

        /// <summary>J12-J13 in the inventory, entered from the home: its gold button opens the shop's gold tab, the free
        /// ad box is taken there, and a box short of gems opens the redirect, which opens the gem tab.</summary>
        [Fact]
        public void Shop_FromTheInventory_GivesTheFreeBox_AndRedirectsToGems()
        {
            StringWriter log = TestRun.EnterHome();
            CharacterDB db = ItemDB.Get_CharacterDB();
            // New mail is added at the end, so the ad box's mail is expected at this index.
            int mails = db.Get_MailList().Count;
            Tap("Menu_Steve_Street/STREET_REINFORCE");
            // The avatar's clip-end event is raised directly; the wait then lets the inventory
            // load.
            GameHost.Call("SteveCharacter", "AniEvent_AnimationEnd");
            GameHost.Wait(3f);
            Tap("Button_Gold");
            Assert.True(BoxTests.Shown("GoldPanel"));
            Tap("boxToggle", "ADButton");
            Assert.Equal(10800001, db.Get_MailList()[mails].Get_ItemKey());
            // The purchase popup is closed before box 2 is tapped; the player lacks the gems for
            // it, so the redirect popup opens.
            Tap("PurchedPopup/CloseButton", "BoxPanel/2");
            Assert.True(BoxTests.Shown("GemRequirePopup"));
            Tap("GoShopButton");
            Assert.True(BoxTests.Shown("GemPanel"));
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>A part replaces the part of its slot; a set takes every part of its kind off, and
        /// a part takes the set off.</summary>
        [Fact]
        public void Equipping_ReplacesTheItemOfTheSameSlot()
        {
            CharacterDB db = OpenInventory(d =>
            {
                ItemDB.Set_ObtainItem(CHelmet);
                ItemDB.Set_ObtainItem(WearSet);
            });
            // The jersey is recorded to show that equipping a helmet leaves other slots alone.
            int jersey = db.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_JERSEY);
            Tap("WearGrid/1/Button_Equip");
            Assert.Equal(CHelmet, db.Get_EquipedItemID(Helmet));
            Assert.Equal(jersey, db.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_JERSEY));

            // With the C helmet given as well, the set moves to cell 7; equipping it leaves only
            // cell 7 marked as equipped.
            Tap("WearGrid/7/Button_Equip");
            Assert.Equal(WearSet, db.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_SET));
            Assert.Equal(new[] { 7 }, Enumerable.Range(0, 8).Where(i => Cell(i).Check_Equip()));

            // Equipping the jersey in cell 2 takes the set off, and only cell 2 stays marked; no
            // other part is put back on.
            Tap("WearGrid/2/Button_Equip");
            Assert.Equal(0, db.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_SET));
            Assert.Equal(new[] { 2 }, Enumerable.Range(0, 8).Where(i => Cell(i).Check_Equip()));
        }
    }
}
