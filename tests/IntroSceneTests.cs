using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class IntroSceneTests
    {
        /// <summary>J1: the intro scene, run for a few seconds, leaves the title scene loaded and active.</summary>
        [Fact]
        public void Intro_LoadsTitleScene()
        {
            TestRun.NewPlayer();
            Assert.Equal(new[] { "IntroScene" }, EngineLoop.OpenScenes);

            GameHost.Wait(3f);

            Assert.Equal(new[] { "TitleScene" }, EngineLoop.OpenScenes);
            Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        }
    }
}
