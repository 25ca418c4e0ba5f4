using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The skill (item 20900001 + index) each skill needs first; owning any one of them is enough.</summary>
        private static readonly int[][] skillPreceding = { new int[0], new int[0], new[] { 0 }, new[] { 1 }, new[] { 2 }, new[] { 3 }, new[] { 2, 3 }, new[] { 4 }, new[] { 5 }, new[] { 6 } };

        /// <summary>The trick's input per skill, the mobile combos SkillManager gives Skill01 to Skill10.</summary>
        private static readonly int[] skillCommands = { 11, 22, 12, 21, 112, 212, 222, 122, 211, 121 };

        /// <summary>The level each skill can be learnt from; the covers of levels 10 and 20 lie over those rows.</summary>
        private static readonly int[] skillLevels = { 1, 1, 1, 1, 10, 10, 10, 20, 20, 20 };

        /// <summary>The skill popup, hidden, and the home's skill button that opens it. The tree: a button per skill
        /// (20900001 to 20900010) with its trick's input, preceding skills and the lines to them, linked for the pad;
        /// the covers over the skills of the rows opening at levels 10 and 20; the command previews of two and three inputs; the
        /// learn button with its blocking cover, the close button and the tutorial's arrows, hidden.</summary>
        private static SkillPopup SkillTree(HomeScene home)
        {
            var popup = Make<SkillPopup>("SkillPopup", home.transform, false);
            Transform t = popup.transform;
            Button("SkillButton", home.transform, () => home.Progress_ShowSkillPopup(true));
            SkillBtn[] buttons = Many<SkillBtn>("SkillBtn", t, skillCommands.Length, true, b =>
            {
                b.gameObject.AddComponent<UISprite>();
                b.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => UIButton.current.GetComponent<SkillBtn>().TouchSkillBtn()));
                Tween<TweenAlpha>(Make<UISprite>("Selected", b.transform, false).gameObject);
            });
            for (int i = 0; i < buttons.Length; i++)
            {
                string key = "Skill" + (i + 1).ToString("00");
                PrevSkill[] preceding = skillPreceding[i].Select(p => new PrevSkill { skillID = 20900001 + p, lineSprite = Make<UISprite>("Line" + p + "_" + i, t) }).ToArray();
                Wire(buttons[i], ("parentSkillPopup", popup), ("skillItemIDX", 20900001 + i), ("precedingSkills", preceding), ("skillPreViewPath", "Preview_" + key),
                    ("skillPreViewPathPS4", "Preview_" + key + "_PS4"), ("selectedBackImg", buttons[i].transform.Find("Selected").GetComponent<UISprite>()),
                    ("tireImg", Make<UISprite>("Badge", buttons[i].transform, false)), ("tierColor", new Color(i / 10f, 0.6f, 1f - i / 10f)),
                    ("command", new SkillCommand { key = skillCommands[i] }), ("skillLevel", skillLevels[i]), ("strSkillOn", key + "_On"), ("strSkillOff", key + "_Off"),
                    ("upDirection", buttons[Math.Max(i - 2, 0)]), ("downDirection", buttons[Math.Min(i + 2, buttons.Length - 1)]),
                    ("leftDirection", buttons[Math.Max(i - 1, 0)]), ("rightDirection", buttons[Math.Min(i + 1, buttons.Length - 1)]));
            }
            UIButton close = Button("CloseButton", t, popup.Button_ClosePopup);
            // A cover over each skill of the rows of levels 10 (LevelCap0) and 20 (LevelCap1), taking its taps.
            SkillLevelBlockCap[] caps = Enumerable.Range(0, buttons.Length).Where(i => skillLevels[i] > 1).Select(i =>
                Wire(Make<SkillLevelBlockCap>("LevelCap" + skillLevels[i] / 20, buttons[i].transform), ("openLevel", skillLevels[i]))).ToArray();
            Array.ForEach(caps, c => c.gameObject.AddComponent<BoxCollider>());
            PreviewCommand[] previews = { Make<PreviewCommand>("Preview2", t), Make<PreviewCommand>("Preview3", t) };
            for (int i = 0; i < previews.Length; i++)
            {
                Wire(previews[i], ("commands", Many<UISprite>("Input", previews[i].transform, i + 2)));
            }
            UIButton learn = Button("LearnButton", t, popup.BuySkillBtn);
            return Wire(popup, ("skillBtnList", buttons.ToList()), ("closeButton", close), ("levelCapBlock", caps), ("previewCommands", previews),
                ("popPrefabLabel", Resources.Load<GameObject>("Prefabs/UI/SkillSpendLabel")), ("skillBuyBtn", learn),
                ("disableButton", Blocker("DisableButton", learn.transform)), ("tutoSkillSelectArrow", Make("TutoSkillSelectArrow", t, false)),
                ("tutoLearnButtonArrow", Make("TutoLearnButtonArrow", t, false)), ("tutoPopupCloseArrow", Make("TutoPopupCloseArrow", t, false)),
                ("skillTutoDesc", Make("SkillTutoDesc", t, false)), ("nextTutorial", Make("NextTutorial", home.transform, false)));
        }

        /// <summary>The label of the spent points that pops over the skill popup (the popup's prefab reference).</summary>
        [Prefab("Prefabs/UI/SkillSpendLabel")]
        private static GameObject BuildSkillSpendLabel()
        {
            return Make<UILabel>("SkillSpendLabel").gameObject;
        }
    }
}
