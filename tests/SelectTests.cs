using System;
using System.IO;
using System.Linq;
using DownHillMasters;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>J5: the character select scene and the unlock of the other characters.</summary>
    public class SelectTests
    {
        /// <summary>A new run for a player past the tutorial who owns the given characters, the first played last;
        /// the unlock clock started when the last one was taken (now). Returns the log of the engine's errors.</summary>
        internal static StringWriter Player(params KEY_CHARACTER_LIST[] owned)
        {
            var log = new StringWriter();
            Console.SetError(log);
            TestRun.NewPlayer();
            ItemDB.Set_TutorialVersion((int)ETUTORIAL_VERSION.END);
            foreach (KEY_CHARACTER_LIST character in owned)
            {
                ItemDB.Get_UserData().Progress_AddOpenCharacter(ItemDB.Get_CharacterDB(character));
            }
            ItemDB.Set_RecentlyPlayCharacter(owned[0]);
            return log;
        }

        /// <summary>Opens the select scene, as the title scene does for a player past the race tutorial.</summary>
        internal static void OpenSelect()
        {
            SceneManager.LoadScene("SelectScene");
            GameHost.Wait(0.2f);
        }

        private static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        [Fact]
        public void SelectScene_PicksSteveAndStartsHome()
        {
            StringWriter log = Player(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE);
            OpenSelect();

            Assert.Equal("LV.1", Find("0").transform.Find("LevelPanel/Level").GetComponent<UILabel>().text);
            foreach (string locked in new[] { "1", "2" })
            {
                Assert.StartsWith("23:59:", Find(locked).transform.Find("CountDown").GetComponent<UILabel>().text);
                Assert.False(Find(locked).GetComponent<BoxCollider>().enabled);
            }
            GameHost.Call("CharacterSelect", "Button_SelectCharacter", "0");
            Assert.Equal("Steve", Find("nameLabel").GetComponent<UILabel>().text);
            GameHost.Call("CharacterSelect", "Event_SelectCharacter", "1");
            Assert.Equal("Steve", Find("nameLabel").GetComponent<UILabel>().text);

            Input.Press(KeyCode.Escape);
            GameHost.Wait(0.1f);
            Assert.NotNull(Find("ExitPopup"));
            GameHost.Call("CharacterSelect", "Button_ExitCancle");
            Assert.Null(Find("ExitPopup"));

            GameHost.Call("CharacterSelect", "Button_GameStart");
            GameHost.Wait(1f);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Assert.Equal("1000", Find("goldLabel").GetComponent<UILabel>().text);
            Assert.DoesNotContain("Exception", log.ToString());
        }

        /// <summary>The second character can be taken 24 hours after the tutorial ended, not a minute before; each
        /// character's key gives its name (by which its starting gear and costumes are found).</summary>
        [Fact]
        public void SecondCharacter_OpensADayAfterTheTutorial()
        {
            Player(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE);
            UserData user = ItemDB.Get_UserData();
            user.nextCharacterTime = DateTime.Now.AddMinutes(-1439);
            OpenSelect();
            GameHost.Call("CharacterSelect", "Event_SelectCharacter", "1");
            Assert.Equal("Steve", Find("nameLabel").GetComponent<UILabel>().text);
            Assert.Null(Find("SelectOtherCharacter"));

            user.Set_CharacterTime(-1);
            GameHost.Wait(1f);
            Assert.NotNull(Find("SelectOtherCharacter"));
            Assert.False(Find("0").GetComponent<BoxCollider>().enabled);
            GameHost.Call("CharacterSelect", "Event_SelectCharacter", "1");
            Assert.Equal("Marie", Find("nameLabel").GetComponent<UILabel>().text);
            GameHost.Call("CharacterSelect", "Button_GameStart");

            Assert.True(user.Check_HaveCharacter(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE));
            Assert.Equal(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE, user.Get_PlayCharacterEnum());
            Assert.False(user.Check_CanGetCharacter());
            var keys = new[] { KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE, KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO, KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE };
            Assert.Equal(new[] { "STEVE", "DEVITO", "MARIE" }, keys.Select(k => GlobalDataManager.Get_CharacterEnName((int)k)));
        }

        /// <summary>The third character waits 48 hours from the second; none opens before the tutorial ends or
        /// once all three are owned.</summary>
        [Fact]
        public void OtherCharacters_WaitTheirTime()
        {
            Player(KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE, KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE);
            UserData user = ItemDB.Get_UserData();
            user.nextCharacterTime = DateTime.Now.AddMinutes(-2879);
            Assert.False(user.Check_CanGetCharacter());
            user.Set_CharacterTime(-1);
            Assert.True(user.Check_CanGetCharacter());

            user.Progress_AddOpenCharacter(ItemDB.Get_CharacterDB(KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO));
            user.nextCharacterTime = DateTime.MinValue;
            Assert.False(user.Check_CanGetCharacter());

            TestRun.NewPlayer();
            ItemDB.Get_UserData().nextCharacterTime = DateTime.MinValue;
            Assert.False(ItemDB.Get_UserData().Check_CanGetCharacter());
        }
    }
}
