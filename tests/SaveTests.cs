/*
 * Checks that the player's save outlasts a restart of the run. Each test makes a new player at the
 * title, changes the state, then calls TestRun.Restart and waits so that the game loads the save
 * again before the assertions read ItemDB. The second test writes UserData.sav itself with
 * BinaryFormatter, using a surrogate that writes StatisticsContainer without any fields.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The player's save, kept across runs.</summary>
    public class SaveTests
    {
        /// <summary>A new player at the title screen (the save loaded by the game); returns Steve.</summary>
        private static CharacterDB NewPlayerAtTitle()
        {
            TestRun.NewPlayer();
            GameHost.Wait(4f);
            return ItemDB.Get_CharacterDB();
        }

        [Fact]
        public void SavedPlayer_KeepsMoneyItemsEquipmentAndTutorial_InANewRun()
        {
            CharacterDB db = NewPlayerAtTitle();
            ItemDB.Progress_ObtainMoneyType(TYPE_KEY.RESOURCE_GOLD, 500, true);
            Assert.True(ItemDB.Process_SpendMoneyType(10222222, 10));
            ItemDB.Set_ObtainItem(42020403);
            ItemData helmet = db.Get_WearItemData()[0].Find(x => x.itemID == 42020403);
            db.Progress_EquipItem(helmet.uID);
            ItemDB.Set_TutorialVersion(10);
            // Read before the restart so that they can be compared with the loaded player's
            // values.
            int gold = db.Get_FinalGold(), cash = db.Get_FinalCash();

            TestRun.Restart();
            GameHost.Wait(4f);

            CharacterDB loaded = ItemDB.Get_CharacterDB();
            // NotSame shows that the restart built a new CharacterDB, not the object kept from
            // before it.
            Assert.NotSame(db, loaded);
            Assert.Same(ItemDB.dBPackSteve, loaded);
            Assert.Same(ItemDB.userData.allCharacter[21010001], loaded);
            Assert.Equal(gold, loaded.Get_FinalGold());
            Assert.Equal(cash, loaded.Get_FinalCash());
            Assert.True(loaded.Check_ItemIsEquip(helmet.uID));
            Assert.Equal(42020403, loaded.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_HELMET));
            Assert.Equal(10, ItemDB.Get_TutorialVersionKey());
        }

        /// <summary>Writes a StatisticsContainer with none of its fields, as a save older than them.</summary>
        private class WithoutFields : ISerializationSurrogate
        {
            /// <summary>
            /// Left empty so that no entries are added, and the stream holds the container with
            /// none of its member values.
            /// </summary>
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                // Returns the object unchanged, since this selector is used here only to write the
                // file.
                return obj;
            }
        }

        /// <summary>A save older than the statistics' fields loads, and statistics then count.</summary>
        [Fact]
        public void OlderSaveWithoutStatistics_LoadsAndCounts()
        {
            NewPlayerAtTitle();
            var selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(StatisticsContainer), new StreamingContext(StreamingContextStates.All), new WithoutFields());
            // Overwrites the save at Application.persistentDataPath, so the next restart loads
            // this stream instead of the game's own save.
            using (FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, "UserData.sav")))
            {
#pragma warning disable SYSLIB0011
                new BinaryFormatter { SurrogateSelector = selector }.Serialize(stream, ItemDB.userData);
#pragma warning restore SYSLIB0011
            }

            TestRun.Restart();
            GameHost.Wait(4f);
            CharacterDB db = ItemDB.Get_CharacterDB();
            // Adding after the load shows that the statistics work even though the file had no
            // values for them.
            db.Add_StatisticsValue(E_STATISTICS_KEY.KEY_RACE_1st, 1);
            Assert.Equal(1, db.Get_StatisticsData(E_STATISTICS_KEY.KEY_RACE_1st));
        }
    }
}
