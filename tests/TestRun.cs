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

        /// <summary>Steve's player past the tutorial (prepared through ItemDB by prepare, if given) comes from the
        /// select scene into the home; with quiet, the popups of the day's first visit (attendance, the month's
        /// package) are closed with the back key. Returns the log of the engine's errors.</summary>
        public static StringWriter EnterHome(Action<CharacterDB> prepare = null, bool quiet = true)
        {
            StringWriter log = SelectTests.Player(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE);
            prepare?.Invoke(ItemDB.Get_CharacterDB());
            SelectTests.OpenSelect();
            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
            while (quiet && HomeScene.Instance.Check_PopupIsActive())
            {
                Input.Press(KeyCode.Escape);
                GameHost.Wait(0.1f);
            }
            return log;
        }

        /// <summary>Goes from the home to the select scene and back into the home, as a later visit.</summary>
        public static void Revisit()
        {
            GameHost.Call("HomeScene", "Button_CharacterSelect");
            GameHost.Wait(3f);
            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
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
