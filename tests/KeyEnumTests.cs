using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules the enums' values carry.</summary>
    public class KeyEnumTests
    {
        [Fact]
        public void CharacterKeys_GiveTheirNames()
        {
            var names = new[] { "STEVE", "DEVITO", "MARIE" };
            var keys = new[] { KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE, KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO, KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE };
            Assert.Equal(names, keys.Select(k => GlobalDataManager.Get_CharacterEnName((int)k)));
        }

        /// <summary>Every scene the game loads by key is one the host registers.</summary>
        [Fact]
        public void SceneKeys_AreRegisteredScenes()
        {
            GameHost.Start();
            var loaded = new[]
            {
                KEY_SCENE_LIST.KEY_TITLE_SCENE, KEY_SCENE_LIST.KEY_SELECT_SCENE, KEY_SCENE_LIST.KEY_HOME_SCENE,
                KEY_SCENE_LIST.KEY_INVENTORY_SCENE, KEY_SCENE_LIST.KEY_LOADING_SCENE, KEY_SCENE_LIST.KEY_JUST_ALLRACE_SCENE,
                KEY_SCENE_LIST.KEY_WORLD_GRAND_PRIX_VSSCENE, KEY_SCENE_LIST.KEY_TUTORIAL_SCENE
            };
            foreach (KEY_SCENE_LIST key in loaded)
            {
                Assert.True(EngineLoop.HasScene(KeyEnum.GetKeyValue(key)), key.ToString());
            }
        }
    }
}
