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

        /// <summary>An async load's progress stays at 0.9 until activation is allowed.</summary>
        [Fact]
        public void AsyncLoad_WaitsForActivation()
        {
            TestRun.NewPlayer();
            GameHost.Wait(3f);
            AsyncOperation load = SceneManager.LoadSceneAsync("IntroScene", LoadSceneMode.Single);
            load.allowSceneActivation = false;

            GameHost.Wait(2f);
            Assert.Equal(0.9f, load.progress);
            Assert.False(load.isDone);
            Assert.Equal(new[] { "TitleScene" }, EngineLoop.OpenScenes);

            load.allowSceneActivation = true;
            GameHost.Wait(GameHost.FrameTime);
            Assert.True(load.isDone);
            Assert.Equal(new[] { "IntroScene" }, EngineLoop.OpenScenes);
        }
    }
}
