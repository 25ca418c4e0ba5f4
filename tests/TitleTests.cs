using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J2: the title screen loads, waits for a tap and offers to quit.</summary>
    public class TitleTests
    {
        /// <summary>Runs frames until the title scene is open (its first frame).</summary>
        private static void WaitForTitle()
        {
            while (!EngineLoop.OpenScenes.Contains("TitleScene"))
            {
                GameHost.Wait(GameHost.FrameTime);
            }
        }

        /// <summary>J2, new player: the bar and the loading text run, then the tap text shows, and
        /// a tap opens the tutorial race scenes.</summary>
        [Fact]
        public void NewPlayer_LoadsThenTapGoesToTutorialRace()
        {
            TestRun.NewPlayer();
            WaitForTitle();
            UISlider bar = Object.FindObjectOfType<UISlider>();
            Assert.True(bar.gameObject.activeSelf);
            Assert.Equal(0f, bar.value);
            Assert.Contains("LOADING GAME RESOURCES(0.0 %)", GameHost.Labels());

            GameHost.Wait(1f);
            Assert.Equal(1f, bar.value);
            string tapText = TableManager.GetInstance().Get_LocalizationText(60002385);
            Assert.Equal(new[] { tapText }, GameHost.Labels());
            Assert.True(Object.FindObjectOfType<TweenAlpha>().enabled);

            GameHost.Call("TitleScene", "Button_LoadNextScene");
            GameHost.Wait(GameHost.FrameTime);
            Assert.Equal(new[] { "Santorini", "Tutorial" }, EngineLoop.OpenScenes);
        }

        /// <summary>A player past the tutorials with a recent character goes to the home the title
        /// preloaded, as that character.</summary>
        [Fact]
        public void PlayerWithRecentCharacter_GoesToThePreloadedHome()
        {
            TestRun.NewPlayer();
            ItemDB.Set_RecentlyPlayCharacter(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE);
            ItemDB.Set_TutorialVersion((int)ETUTORIAL_VERSION.END);
            TestRun.Restart();
            GameHost.Wait(4f);

            GameHost.Call("TitleScene", "Button_LoadNextScene");
            GameHost.Wait(GameHost.FrameTime);
            Assert.Equal(new[] { "HomeScene" }, EngineLoop.OpenScenes);
            Assert.Equal(KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE, GlobalDataManager.GetInstance().Get_CharacterNameEnum);
        }

        /// <summary>ESC opens the exit panel, a second ESC or the cancel button closes it.</summary>
        [Fact]
        public void Escape_OpensExitPanel_CancelClosesIt()
        {
            TestRun.NewPlayer();
            GameHost.Wait(4f);
            GameObject exit = Object.FindObjectOfType<TitleScene>().exitObj;
            Assert.False(exit.activeSelf);

            GameHost.Execute("key Escape", System.IO.TextWriter.Null);
            Assert.True(exit.activeSelf);
            GameHost.Call("TitleScene", "Button_GameExitCancle");
            Assert.False(exit.activeSelf);

            GameHost.Execute("key Escape", System.IO.TextWriter.Null);
            GameHost.Execute("key Escape", System.IO.TextWriter.Null);
            Assert.False(exit.activeSelf);
        }

        /// <summary>The tap text has its own text in every language the options offer.</summary>
        [Fact]
        public void TapText_HasItsTextInEachLanguage()
        {
            var texts = System.Enum.GetValues(typeof(ELANGUAGE)).Cast<ELANGUAGE>().Where(l => l != ELANGUAGE.NONE)
                .Select(l => TableManager.GetInstance().Get_LocalizationText(60002385, l)).ToList();
            Assert.DoesNotContain("", texts);
            Assert.Equal(texts.Count, texts.Distinct().Count());
        }
    }
}
