using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>J23: the skill popup of the home, learning and upgrading tricks, and the rules that refuse them.</summary>
    public class SkillTests
    {
        /// <summary>Steve's player in the home gains exp (trick points with each level). Returns the log of the
        /// engine's errors.</summary>
        private static StringWriter EnterHome(int exp)
        {
            StringWriter log = HomeTests.EnterHome();
            ItemDB.Get_CharacterDB().Progress_AddExp(exp);
            OpenSkills();
            return log;
        }

        /// <summary>Closes the open popups (the level-up one) with the back key, then opens the skill popup with the
        /// home's skill button.</summary>
        private static void OpenSkills()
        {
            while (HomeScene.Instance.Check_PopupIsActive())
            {
                Input.Press(KeyCode.Escape);
                GameHost.Wait(0.1f);
            }
            GameObject.Find("SkillButton").GetComponent<UIButton>().CallClick();
            GameHost.Wait(0.1f);
        }

        private static void Select(int skill)
        {
            GameHost.Call("SkillPopup", "Progress_SelectSkillBtn", "SkillBtn" + skill);
        }

        private static void Learn()
        {
            GameHost.Call("SkillPopup", "BuySkillBtn");
        }

        private static string Label(string name)
        {
            return GameObject.Find(name).GetComponent<UILabel>().text;
        }

        /// <summary>An object of the popup by its path, shown or hidden.</summary>
        private static GameObject Part(string path)
        {
            return HomeScene.Instance.transform.Find("SkillPopup/" + path).gameObject;
        }

        private static int Tier(int skill)
        {
            return ItemDB.Get_CharacterDB().skillManager.Get_SkillDataInfo(20900001 + skill).iSkillTier;
        }

        [Fact]
        public void Skill_LearntAndUpgradedInThePopup_IsSaved()
        {
            StringWriter log = EnterHome(800);
            Assert.Equal("24", Label("leftSkillPoint"));
            Select(1);
            Assert.Equal("Bunny Hop", Label("skillNameLabel"));
            Assert.Equal("3", Label("costLabel"));
            Assert.Equal("Learn", Label("infoLabel"));
            Assert.Equal("Icon_Badge_1", GameObject.Find("nextBadge").GetComponent<UISprite>().spriteName);
            Assert.True(Part("Preview2").activeSelf);
            Assert.False(Part("Preview3").activeSelf);
            Assert.Equal(UIBasicSprite.Flip.Horizontally, Part("Preview2/Input1").GetComponent<UISprite>().flip);

            Learn();
            Assert.Equal("21", Label("leftSkillPoint"));
            Assert.Equal("-3", Label("SkillSpendLabel(Clone)"));
            Assert.Equal(1, Tier(1));
            Assert.Equal("Upgrade", Label("infoLabel"));
            Assert.Equal("4", Label("costLabel"));
            Learn();
            Assert.Equal("17", Label("leftSkillPoint"));
            Assert.Equal("Icon_Badge_2", Part("SkillBtn1/Badge").GetComponent<UISprite>().spriteName);
            Assert.Equal("Icon_Badge_3", GameObject.Find("nextBadge").GetComponent<UISprite>().spriteName);
            GameHost.Call("SkillPopup", "Button_ClosePopup");
            Assert.False(HomeScene.Instance.Check_PopupIsActive());
            Assert.DoesNotContain("Exception", log.ToString());

            TestRun.Restart();
            CharacterDB saved = ItemDB.Get_CharacterDB();
            Assert.Equal(17, saved.iSkillPoint);
            Assert.Equal(2, saved.skillManager.Get_SkillTier(20900002));
            Assert.Equal(20900002, saved.skillManager.dicSkillInputInfo[22].iItemID);
        }

        /// <summary>Too few points or the preceding skill missing: the learn button is covered, the skill does not blink
        /// as learnable, and a learn still given keeps the points.</summary>
        [Fact]
        public void Learning_WithoutPointsOrPrecedingSkill_KeepsThePoints()
        {
            EnterHome(80);
            Select(2);
            Assert.True(Part("LearnButton/DisableButton").activeSelf);
            Learn();
            Assert.Equal(6, ItemDB.Get_CharacterDB().iSkillPoint);
            Assert.Equal(0, Tier(2));

            Select(0);
            Assert.False(Part("LearnButton/DisableButton").activeSelf);
            Learn();
            Assert.False(Part("SkillBtn2/Selected").activeSelf);
            Select(2);
            Assert.True(Part("LearnButton/DisableButton").activeSelf);
            Learn();
            Assert.Equal("3", Label("leftSkillPoint"));
            Assert.Equal(3, ItemDB.Get_CharacterDB().iSkillPoint);
            Assert.Equal(0, Tier(2));
        }

        /// <summary>The cover of level 10 lies over its row (a tap there selects nothing) until the player reaches it;
        /// then a skill there whose preceding skill is owned blinks as learnable.</summary>
        [Fact]
        public void LevelCover_StandsUntilItsLevel()
        {
            EnterHome(800);
            ItemDB.Set_ObtainItem(20900003);
            Select(0);
            Assert.True(Part("SkillBtn4/LevelCap0").activeSelf);
            GameHost.Tap("SkillBtn4");
            Assert.False(Part("SkillBtn4/Selected").activeSelf);

            ItemDB.Get_CharacterDB().Progress_AddExp(190);
            OpenSkills();
            Assert.False(Part("SkillBtn4/LevelCap0").activeSelf);
            Assert.True(Part("SkillBtn7/LevelCap1").activeSelf);
            Assert.True(Part("SkillBtn4/Selected").GetComponent<TweenAlpha>().enabled);
        }

        /// <summary>Tier 5 is the last: the learn button is covered and a further upgrade keeps the points.</summary>
        [Fact]
        public void Upgrade_StopsAtTierFive()
        {
            EnterHome(80);
            ItemDB.Set_ObtainItem(20900001);
            for (int i = 0; i < 3; i++)
            {
                ItemDB.Get_CharacterDB().skillManager.Progress_SkillTierUpgrade(20900001);
            }
            Select(0);
            Assert.Equal("6", Label("costLabel"));
            Learn();
            Assert.Equal(5, Tier(0));
            Assert.Equal(0, ItemDB.Get_CharacterDB().iSkillPoint);
            Assert.True(Part("LearnButton/DisableButton").activeSelf);
            Assert.False(GameObject.Find("nextLevel"));
            Assert.True(GameObject.Find("maxLevel"));

            ItemDB.Get_CharacterDB().Progress_AddExp(70);
            Learn();
            Assert.Equal(5, Tier(0));
            Assert.Equal(3, ItemDB.Get_CharacterDB().iSkillPoint);
        }
    }
}
