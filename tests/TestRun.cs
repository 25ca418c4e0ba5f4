using System;
using System.IO;
using Host;
using UnityEngine;

namespace Tests
{
    /// <summary>Starts the game as a new run of the program: a save folder of the test's own, nothing
    /// of the save kept in memory, the engine reset at the intro scene.</summary>
    public static class TestRun
    {
        /// <summary>A new run on a new, empty save folder; returns the folder.</summary>
        public static string NewPlayer()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-save-" + Guid.NewGuid())).FullName;
            Application.persistentDataPath = dir;
            Restart();
            return dir;
        }

        /// <summary>A new run on the same save folder, as when the program is started again.</summary>
        public static void Restart()
        {
            ItemDB.userData = null;
            ItemDB.dBPackSteve = ItemDB.dBPackDevito = ItemDB.dBPackMarie = null;
            ItemDB.levelUpDelegate = null;
            // The chosen character is a static of the program: a new run starts with the default.
            typeof(GlobalDataManager).GetField("eCharacterName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE);
            GameHost.Start();
        }
    }
}
