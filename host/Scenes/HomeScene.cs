using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        private static readonly string[] homeCharacters = { "Steve", "Devito", "Marie" };
        private static readonly string[] homeRooms = { "Street", "Home", "Office", "Gym" };

        /// <summary>
        /// The home scene: the three houses (the one of the played character is kept) with their doors, room
        /// signs and start positions, the street's cars and dog, the menu groups of every character and room, the
        /// resource labels, portrait, quest panel, box slots, flying boxes, buttons, the home tutorial and every
        /// popup the home opens, hidden; a SoundMgr.
        /// </summary>
        [Scene("HomeScene")]
        private static void BuildHome()
        {
            SoundMgr sound = Sound();
            var home = Make<HomeScene>("HomeScene");
            Transform ui = home.transform;
            foreach (string name in new[] { "Street_Car", "Lee_Street_Car", "Street_Dog" })
            {
                Make<Animator>(Key("KEY_LIST", "KEY_" + name.ToUpper()));
            }
            var posInfo = Make<HomeTaskBtnPosInfo>("HomeTaskBtnPosInfo", ui);
            foreach (string character in homeCharacters)
            {
                foreach (string room in homeRooms)
                {
                    var group = Tween<TweenPosition>(Make(Key("KEY_LIST", "KEY_MENU_" + character.ToUpper() + "_" + room.ToUpper()), ui));
                    Make(Key("KEY_LIST", "KEY_HOME_MENU_GROOP"), group.transform);
                    Wire(posInfo, (character.ToLower() + "_" + room + "BTGroupTP", group));
                }
            }

            ProfilePopup profile = Deep(Make<ProfilePopup>("ProfilePopup", ui, false));
            Wire(profile.GetComponentInChildren<ProfileInfo>(true), ("stats", Stats(profile.transform)), ("trophySprites", Many<UISprite>("Trophy", profile.transform, 10)),
                ("profileSkills", Many<ProfileSkill>("Skill", profile.transform, 10)), ("gymTaskSprites", Many<UISprite>("Gym", profile.transform, 6)),
                ("officeTaskSprites", Many<UISprite>("Office", profile.transform, 6)), ("homeTaskSprites", Many<UISprite>("Home", profile.transform, 6)));
            int[] achievements = Resources.Load<TextAsset>("AchievementData").text.Split('\n').Skip(1).Where(l => l.Trim().Length > 0)
                .Select(l => int.Parse(l.Split('\t')[0])).ToArray();
            AchievementPrefab[] rows = Many<AchievementPrefab>("Achievement", profile.transform, achievements.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                Wire(rows[i], ("achievementKey", (E_STATISTICS_KEY)achievements[i]), ("rankTierColors", new[] { Color.white, Color.green, Color.red, Color.black }),
                    ("achievementTier", Many<UISprite>("Star", rows[i].transform, 3)));
            }
            Wire(profile.GetComponentInChildren<ProfileAchievement>(true), ("achievementPrefabs", rows));
            Wire(profile.GetComponentInChildren<ProfileMailBox>(true), ("spawnGrid", Make<UIScrollView>("MailGrid", profile.transform).gameObject.AddComponent<UIGrid>()));
            var tutorial = Make<Tutorial.TutorialHomeManager>("TutorialHomeManager", ui, false);
            UIButton characterSelect = Button("CharacterSelectButton", ui, home.Button_CharacterSelect);
            characterSelect.gameObject.AddComponent<UISprite>();
            Wire(tutorial, ("tutorials", Many<Transform>("Tutorial", tutorial.transform, 19, false).Select(t => t.gameObject).ToArray()),
                ("characterSelectButton", characterSelect), ("googleButtons", new[]
                {
                    Button("AchievementsButton", ui, home.Button_AchievementsUI).gameObject, Button("LeaderboardButton", ui, home.Button_LeaderboardUI).gameObject
                }));

            var portrait = Make<HomePortrait>("HomePortrait", ui);
            Wire(portrait, ("profilePopup", profile));
            var quests = Make<QuestPanel>("QuestPanel", ui);
            GameObject drop = Make("DailyDrop", quests.transform);
            Wire(quests, ("dailyDrop", drop), ("dailyQuestRows", Many<QuestPrefab>("Quest", drop.transform, 3)));
            GameObject[] houses = { House("Steve"), House("Marie"), House("Devito") };
            var boxes = new Dictionary<string, RandomBoxObj[]>();
            foreach (GameObject house in houses)
            {
                boxes[house.name.Substring(6)] = Many<RandomBoxObj>("Box", house.transform, 5, true, box => Wire(box,
                    ("canUnlockArrow", Many<Transform>("Arrow", box.transform, 3, false).Select(t => t.gameObject).ToArray()),
                    ("boxMaterials", Enumerable.Range(1, 5).Select(i => new Material(Shader.Find("Standard")) { name = "Box0" + i }).ToArray())));
            }
            UILabel effect = Make<UILabel>("ActionPointEffect", ui, false);
            Tween<TweenAlpha>(effect.gameObject);
            Tween<TweenPosition>(effect.gameObject);

            var skills = SkillButtons(Make<SkillPopup>("SkillPopup", ui, false));
            var raceReady = RaceReady(Make<RaceReadyPopup>("RaceReadyPopup", ui, false));
            var schedule = Make<TaskScheduleManager>("TaskScheduleManager", ui);
            var scheduleUI = Make<TaskScheduleUI>("TaskScheduleUI", schedule.transform, false);
            Wire(schedule, ("taskUI", scheduleUI));
            foreach (string list in new[] { "homeButtonList", "officeButtonList", "gymButtonList", "scheduleButtonList" })
            {
                Wire(scheduleUI, (list, Many<ScheduledButton>(list, scheduleUI.transform, 6, true, b =>
                {
                    b.gameObject.AddComponent<BoxCollider>();
                    b.gameObject.AddComponent<UISprite>();
                    Wire(b, ("myButton", b.gameObject.AddComponent<UIButton>()));
                }).ToList()));
            }
            var cashShop = Make<CashShopPopup>("CashShopPopup", ui, false);
            Wire(cashShop, ("gemLabel", Many<UILabel>("GemPrice", cashShop.transform, 5)),
                ("goldDisablePanel", Many<Transform>("GoldDisable", cashShop.transform, 4, false).Select(t => t.gameObject).ToList()),
                ("boxDisablePanel", Many<Transform>("BoxDisable", cashShop.transform, 4, false).Select(t => t.gameObject).ToList()),
                ("loadingPanel", Make("LoadingPanel", cashShop.transform, false)));
            foreach (string toggle in new[] { "gemToggle", "goldToggle", "boxToggle" })
            {
                UIToggle tab = Make<UIToggle>(toggle, cashShop.transform);
                tab.group = 2;
                Wire(cashShop, (toggle, tab));
            }
            Wire(Deep(cashShop).GetComponentInChildren<RandomBoxRatingPopup>(true), ("BoxRewardInfos", Many<UILabel>("Reward", cashShop.transform, 5)));
            var attendance = Make<AttendancePopup>("AttendancePopup", ui, false);
            Wire(attendance, ("attendanceItems", Many<AttendanceItem>("Day", attendance.transform, 7, true, item =>
            {
                GameObject obtained = Make("Obtained", item.transform);
                obtained.AddComponent<UISprite>();
                Tween<TweenAlpha>(obtained);
                Wire(item, ("obtained", obtained));
            })));
            var randomBoxPopup = Make<RandomBoxPopup>("RandomBoxPopup", ui, false);
            Wire(randomBoxPopup, ("homeTutorialManager", tutorial), ("rewardItemPrefab", Make<RandomItem.RandomRewardItem>("RewardItem", randomBoxPopup.transform, false).gameObject));

            GameObject exit = Make("ExitPopup", ui, false);
            Make<UILabel>("Label_GameExit", exit.transform).text = "Quit the game?";
            Button("QuitButton", exit.transform, home.Button_ApplicationQuit);
            Button("CancelButton", exit.transform, home.Button_ExitCancle);
            Wire(home, ("blockPanel", Make("BlockPanel", ui, false)), ("homeObjs", houses),
                ("BoxFlyAni", Many<FlyBox>("FlyBox", ui, 5, false).Select(b => b.gameObject).ToArray()),
                ("stevRandomBoxObjs", boxes["Steve"]), ("devitoRandomBoxObjs", boxes["Devito"]), ("marieRandomBoxObjs", boxes["Marie"]),
                ("portrait", portrait), ("questPanel", quests), ("actionPointEffect", effect), ("soundMgr", sound), ("homeTutorialManager", tutorial),
                ("skillPopup", skills), ("raceReadyPopup", raceReady), ("exitPopup", exit),
                ("taskRefillPopup", Make<TaskRefillPopup>("TaskRefillPopup", ui, false)), ("cashShopPopup", cashShop),
                ("levelUpPopup", Make<LevelUpPopup>("LevelUpPopup", ui, false)), ("randomBoxPopup", randomBoxPopup), ("profilePopup", profile),
                ("attendancePopup", attendance), ("monthEventPopup", Make<MonthPopup>("MonthPopup", ui, false)),
                ("randomBoxHUDPopup", Make<RandomBoxHUD>("RandomBoxHUD", ui, false)), ("gemRequirePopup", Make<GemRequirePopup>("GemRequirePopup", ui, false)),
                ("dailyFinishPopup", Make<DailyFinishPopup>("DailyFinishPopup", ui, false)), ("gymLabelPopup", Make("GymLabel", ui, false)));
            BuildHomeTasks(home, ui, tutorial, skills);
            foreach (MonoBehaviour script in houses.Append(home.gameObject).SelectMany(o => o.GetComponentsInChildren<MonoBehaviour>(true)).Where(s => s.GetType().Assembly == typeof(HomeScene).Assembly))
            {
                Deep(script);
            }
        }

        /// <summary>A house: the doors (Animators), the room signs (TweenColor) and the avatar's start positions.</summary>
        private static GameObject House(string owner)
        {
            GameObject house = Make("House_" + owner);
            foreach (string room in homeRooms)
            {
                Make<Animator>(Key("KEY_LIST", "KEY_" + room.ToUpper() + "_DOOR"), house.transform);
                Tween<TweenColor>(Make(Key("KEY_LIST", "KEY_" + room.ToUpper() + "_TITLE"), house.transform));
            }
            Make<Animator>("Game_doorT", house.transform);
            Make<Animator>("Inven_doorT", house.transform);
            float x = 0f;
            foreach (string position in new[] { "DEFAULT", "STREET_START", "HOME_START", "OFFICE_START", "GYM_START" })
            {
                Make(Key("KEY_POSITION_LIST", "KEY_POS_" + position), house.transform).transform.localPosition = new Vector3(x, 0f, -x);
                x += 0.5f;
            }
            return house;
        }

        /// <summary>The skill tree: a button per skill (20900001 to 20900010), linked left and right for the pad, the
        /// covers of the skills opening at levels 10 and 20, and the command previews for two, three and four inputs.</summary>
        private static SkillPopup SkillButtons(SkillPopup popup)
        {
            int[] ids = Enumerable.Range(20900001, 10).ToArray();
            SkillBtn[] buttons = Many<SkillBtn>("SkillBtn", popup.transform, ids.Length, true, b =>
            {
                b.gameObject.AddComponent<UISprite>();
                b.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => UIButton.current.GetComponent<SkillBtn>().TouchSkillBtn()));
                UISprite selected = Make<UISprite>("Selected", b.transform, false);
                Tween<TweenAlpha>(selected.gameObject);
                Wire(b, ("selectedBackImg", selected));
            });
            for (int i = 0; i < buttons.Length; i++)
            {
                Wire(buttons[i], ("parentSkillPopup", popup), ("skillItemIDX", ids[i]), ("precedingSkills", new PrevSkill[0]), ("upDirection", buttons[i]), ("downDirection", buttons[i]),
                    ("leftDirection", buttons[Math.Max(i - 1, 0)]), ("rightDirection", buttons[Math.Min(i + 1, buttons.Length - 1)]));
            }
            UIButton close = Make<UIButton>("CloseButton", popup.transform);
            close.gameObject.AddComponent<BoxCollider>();
            SkillLevelBlockCap[] caps = Many<SkillLevelBlockCap>("LevelCap", popup.transform, 2);
            Wire(caps[0], ("openLevel", 10));
            Wire(caps[1], ("openLevel", 20));
            return Wire(popup, ("skillBtnList", buttons.ToList()), ("closeButton", close), ("levelCapBlock", caps),
                ("previewCommands", Many<PreviewCommand>("Preview", popup.transform, 3, true, p => Wire(p, ("commands", Many<UISprite>("Input", p.transform, 4))))));
        }

        /// <summary>The race ready popup with its map select (five stages), Grand Prix (the bosses of the table)
        /// and free mode pages, the start button and the player's stat gauges.</summary>
        private static RaceReadyPopup RaceReady(RaceReadyPopup popup)
        {
            Transform t = popup.transform;
            var map = Make<MapSelectPopup>("MapSelectPopup", t, false);
            Wire(map, ("stageButtons", Many<MapSelectButton>("Stage", map.transform, 5, true, b =>
            {
                b.gameObject.AddComponent<UISprite>();
                b.gameObject.AddComponent<BoxCollider>();
                b.gameObject.AddComponent<UIToggle>().group = 3;
                b.gameObject.AddComponent<UIButton>();
                Wire(b, ("buttonSprite", b.GetComponent<UISprite>()), ("boxCollder", b.GetComponent<BoxCollider>()), ("toggle", b.GetComponent<UIToggle>()),
                    ("stars", Many<UISprite>("Star", b.transform, 3)));
            })));
            var grandPrix = Make<PopupWorldGrandPrix>("PopupWorldGrandPrix", t, false);
            var bosses = Make<WorldGrandPrixBossManager>("WorldGrandPrixBossManager", grandPrix.transform);
            Wire(bosses, ("bosses", Many<BossCharacterAssembly>("Boss", bosses.transform, 28, true, b =>
            {
                b.gameObject.AddComponent<Animator>();
                b.gameObject.AddComponent<BoxCollider>();
                Wire(b, ("controllers", Enumerable.Range(0, 4).Select(i => new RuntimeAnimatorController()).ToArray()));
            })));
            UIButton tutoClose = Make<UIButton>("TutoPopupClose", t);
            tutoClose.gameObject.AddComponent<BoxCollider>();
            return Wire(popup, ("mapSelectPopup", map), ("worldGrandPrixPopup", Wire(grandPrix, ("bossManager", bosses))),
                ("freeModePopup", Make<FreeModePopup>("FreeModePopup", t, false)), ("startButton", Make<UIButton>("StartButton", t)),
                ("buttonInfos", Many<Transform>("ButtonInfo", t, 3).Select(i => i.gameObject).ToArray()), ("consumablePopup", Make("ConsumablePopup", t, false)),
                ("infos", Stats(t)), ("raceStartArrow", Make("RaceStartArrow", t, false)), ("tutoPopupClose", tutoClose.gameObject));
        }

        /// <summary>One gauge per character stat.</summary>
        private static GageStatInfo[] Stats(Transform parent)
        {
            CHAR_STAT[] stats = (CHAR_STAT[])Enum.GetValues(typeof(CHAR_STAT));
            return stats.Select(s => Wire(Make<GageStatInfo>(s.ToString(), parent), ("statKey", s))).ToArray();
        }

        /// <summary>count objects named name0.. under parent, each carrying a T, set up by setup.</summary>
        private static T[] Many<T>(string name, Transform parent, int count, bool active = true, Action<T> setup = null) where T : Component
        {
            var made = new T[count];
            for (int i = 0; i < count; i++)
            {
                GameObject go = Make(name + i, parent, active);
                made[i] = typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
                setup?.Invoke(made[i]);
            }
            return made;
        }

        /// <summary>A button (with its collider) that calls click.</summary>
        private static UIButton Button(string name, Transform parent, EventDelegate.Callback click)
        {
            UIButton button = Make<UIButton>(name, parent);
            button.gameObject.AddComponent<BoxCollider>();
            button.onClick.Add(new EventDelegate(click));
            return button;
        }

        /// <summary>The KeyValue of a member of a key enum, given by names.</summary>
        private static string Key(string enumName, string member)
        {
            return KeyEnum.GetKeyValue((Enum)Enum.Parse(typeof(HomeScene).Assembly.GetType(enumName), member));
        }

        /// <summary>Fills the component's unset references with blanks, then those of the game's components on the
        /// blanks made for it (one level down, so a blank never gets blanks of its own type forever).</summary>
        private static T Deep<T>(T component) where T : Component
        {
            Fill(component);
            foreach (MonoBehaviour blank in component.GetComponentsInChildren<MonoBehaviour>(true)
                .Where(b => b.transform.parent == component.transform && b.GetType().Assembly == typeof(HomeScene).Assembly))
            {
                Fill(blank);
            }
            return component;
        }

        /// <summary>A home avatar: Animator, CharacterController, the character's script with its walking sound
        /// (and Marie's sleeping cat).</summary>
        [Prefab("Prefabs/Home/Steve"), Prefab("Prefabs/Home/Devito"), Prefab("Prefabs/Home/Marie")]
        private static GameObject BuildHomeAvatar(string path)
        {
            string name = System.IO.Path.GetFileName(path);
            GameObject avatar = Make(name);
            avatar.AddComponent<Animator>();
            avatar.AddComponent<CharacterController>();
            var character = (CharacterBase)avatar.AddComponent(typeof(HomeScene).Assembly.GetType(name + "Character"));
            Wire(character, ("walkingAudio", Make<AudioSource>("Walking", avatar.transform)));
            if (character is MarieCharacter marie)
            {
                marie.catSleepEff = Make("CatSleep", avatar.transform, false);
            }
            return avatar;
        }

        /// <summary>A street menu or room task button: HomeMenuBT with its icon, labels and marks; a click calls
        /// HomeMenuEvent on the clicked copy.</summary>
        [Prefab("Prefabs/UI/HomeMenuBT"), Prefab("Prefabs/UI/TaskBT")]
        private static GameObject BuildMenuButton(string path)
        {
            var button = Make<HomeMenuBT>(System.IO.Path.GetFileName(path));
            button.gameObject.AddComponent<BoxCollider>();
            button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => UIButton.current.GetComponent<HomeMenuBT>().HomeMenuEvent()));
            foreach (string mark in new[] { "focusObj", "tutoArrow", "newMark" })
            {
                Wire(button, (mark, Make(mark, button.transform, false)));
            }
            foreach (string label in new[] { "reservationLabel", "clockLabel", "gymStatLabel" })
            {
                Wire(button, (label, Make<UILabel>(label, button.transform, false)));
            }
            return Fill(button).gameObject;
        }
    }
}
