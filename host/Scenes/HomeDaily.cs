using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Text keys of the profile's tab captions (info, mail, achievements, statistics, options).</summary>
        private static readonly int[] profileTabKeys = { 60002401, 60002402, 60002403, 60002404, 60002405 };

        /// <summary>
        /// The profile popup, hidden: a tab button per panel with its caption (uGUI Text with LocalizeText); the info
        /// panel with a gauge per stat, ten trophies, the skills 20900001 to 20900010 and six task icons a room; the mail
        /// box with its grid and the mail row it copies (a prefab, so not in the scene's live objects); one achievement
        /// row per row of the achievement table, named after its statistic; the statistics and options panels. Each
        /// panel's content sits under the panel.
        /// </summary>
        private static ProfilePopup Profile(Transform ui)
        {
            ProfilePopup profile = Fill(Make<ProfilePopup>("ProfilePopup", ui, false));
            EventDelegate.Callback[] tabs = { profile.Button_Info, profile.Button_MailBox, profile.Button_Achievement, profile.Button_Statistics, profile.Button_Option };
            for (int i = 0; i < tabs.Length; i++)
            {
                Text caption = Make<Text>("Caption", Button(tabs[i].Method.Name.Substring(7) + "Tab", profile.transform, tabs[i]).transform);
                Wire(caption.gameObject.AddComponent<LocalizeText>(), ("unityText", caption), ("textKey", profileTabKeys[i]));
            }

            ProfileInfo info = profile.GetComponentInChildren<ProfileInfo>(true);
            Transform t = info.transform;
            ProfileSkill[] skills = Many<ProfileSkill>("Skill", t, 10);
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i].skillKey = 20900001 + i;
            }
            Wire(info, ("stats", Stats(t)), ("trophySprites", Many<UISprite>("Trophy", t, 10)), ("profileSkills", skills),
                ("gymTaskSprites", Many<UISprite>("Gym", t, 6)), ("officeTaskSprites", Many<UISprite>("Office", t, 6)), ("homeTaskSprites", Many<UISprite>("Home", t, 6)));

            ProfileMailBox mail = profile.GetComponentInChildren<ProfileMailBox>(true);
            Wire(mail, ("spawnGrid", Make<UIScrollView>("MailGrid", mail.transform).gameObject.AddComponent<UIGrid>()), ("mailPrefab", Make<MailPrefab>("Mail", mail.transform, false)),
                ("emptyShowObj", Tween<TweenScale>(Make("Empty", mail.transform)).gameObject));

            ProfileAchievement achievement = profile.GetComponentInChildren<ProfileAchievement>(true);
            AchievementPrefab[] rows = Resources.Load<TextAsset>("AchievementData").text.Split('\n').Skip(1).Where(l => l.Trim().Length > 0)
                .Select(l => (E_STATISTICS_KEY)int.Parse(l.Split('\t')[0])).Select(key =>
                {
                    AchievementPrefab row = Make<AchievementPrefab>(key.ToString(), achievement.transform);
                    return Wire(row, ("achievementKey", key), ("rankTierColors", new[] { Color.white, Color.green, Color.red }),
                        ("achievementTier", Many<UISprite>("Star", row.transform, 3)));
                }).ToArray();
            Wire(achievement, ("achievementPrefabs", rows));
            return Deep(profile);
        }
    }
}
