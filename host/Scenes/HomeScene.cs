/*
 * Builds the home scene's object tree in code, along with the home avatar and menu button prefabs.
 * BuildHome makes the root HomeScene and passes its transform to builders for the profile, the
 * skill tree, the race popup and the shop and box popups, then wires their results into
 * HomeScene's fields. It then calls BuildHomeTasks, which looks up popups created by that wiring,
 * and ends with a Deep pass over the game scripts under the houses and the root. Key, House, Stats
 * and Deep are helpers that the builders share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// This order is used only for the menu groups and the posInfo fields. The houses are built
        /// in their own order, and the box lists are matched by owner name, not by index.
        /// </summary>
        private static readonly string[] homeCharacters = { "Steve", "Devito", "Marie" };
        /// <summary>
        /// Street counts as a room here, so each character gets a Street menu group, and each house
        /// gets a Street door and sign beside Home, Office and Gym.
        /// </summary>
        private static readonly string[] homeRooms = { "Street", "Home", "Office", "Gym" };

        /// <summary>
        /// The home scene: the three houses (the one of the played character is kept) with their doors, room
        /// signs and start positions, the street's cars and dog, the menu groups of every character and room, the
        /// resource labels, portrait (a tap opens the profile), quest panel, box slots, flying boxes, buttons (the shop
        /// and the month's package among them), the home tutorial and every popup the home opens, hidden; a SoundMgr.
        /// </summary>
        [Scene("HomeScene")]
        private static void BuildHome()
        {
            SoundMgr sound = Sound();
            var home = Make<HomeScene>("HomeScene");
            Transform ui = home.transform;
            // These Animators are given no parent here, so they sit outside the home root and the
            // houses. Each is named by the KeyValue of KEY_STREET_CAR, KEY_LEE_STREET_CAR or
            // KEY_STREET_DOG.
            foreach (string name in new[] { "Street_Car", "Lee_Street_Car", "Street_Dog" })
            {
                Make<Animator>(Key("KEY_LIST", "KEY_" + name.ToUpper()));
            }
            var posInfo = Make<HomeTaskBtnPosInfo>("HomeTaskBtnPosInfo", ui);
            foreach (string character in homeCharacters)
            {
                foreach (string room in homeRooms)
                {
                    // This makes twelve groups, one per character and room. For Marie and Gym, the
                    // object is named by KEY_MENU_MARIE_GYM, gets a TweenPosition and a
                    // KEY_HOME_MENU_GROOP child, and is wired to the posInfo field
                    // marie_GymBTGroupTP.
                    var group = Tween<TweenPosition>(Make(Key("KEY_LIST", "KEY_MENU_" + character.ToUpper() + "_" + room.ToUpper()), ui));
                    Make(Key("KEY_LIST", "KEY_HOME_MENU_GROOP"), group.transform);
                    Wire(posInfo, (character.ToLower() + "_" + room + "BTGroupTP", group));
                }
            }

            ProfilePopup profile = Profile(ui);
            var tutorial = Make<Tutorial.TutorialHomeManager>("TutorialHomeManager", ui, false);
            UIButton characterSelect = Button("CharacterSelectButton", ui, home.Button_CharacterSelect);
            characterSelect.gameObject.AddComponent<UISprite>();
            // These are nineteen hidden panels. BuildHomeTasks later takes the tutorial's direct
            // Tutorial children in order as steps 0 to 18, so this count must reach index 18.
            Wire(tutorial, ("tutorials", Many<Transform>("Tutorial", tutorial.transform, 19, false).Select(t => t.gameObject).ToArray()),
                ("characterSelectButton", characterSelect), ("googleButtons", new[]
                {
                    Button("AchievementsButton", ui, home.Button_AchievementsUI).gameObject, Button("LeaderboardButton", ui, home.Button_LeaderboardUI).gameObject
                }));

            var portrait = Make<HomePortrait>("HomePortrait", ui);
            Wire(portrait, ("profilePopup", profile));
            // The portrait holds the profile popup built above, and a tap on it calls
            // Button_PortraitPopup.
            Tappable(portrait.gameObject, portrait.Button_PortraitPopup);
            var quests = Make<QuestPanel>("QuestPanel", ui);
            GameObject drop = Make("DailyDrop", quests.transform);
            Wire(quests, ("dailyDrop", drop), ("dailyQuestRows", Many<QuestPrefab>("Quest", drop.transform, 3)));
            GameObject[] houses = { House("Steve"), House("Marie"), House("Devito") };
            var boxes = new Dictionary<string, RandomBoxObj[]>();
            foreach (GameObject house in houses)
            {
                // "House_" is six characters, so House_Steve gives the key Steve. Each house gets
                // five boxes, each with three hidden arrows and five Standard-shader materials
                // named Box01 to Box05.
                boxes[house.name.Substring(6)] = Many<RandomBoxObj>("Box", house.transform, 5, true, box => Wire(box,
                    ("canUnlockArrow", Many<Transform>("Arrow", box.transform, 3, false).Select(t => t.gameObject).ToArray()),
                    ("boxMaterials", Enumerable.Range(1, 5).Select(i => new Material(Shader.Find("Standard")) { name = "Box0" + i }).ToArray())));
            }
            UILabel effect = Make<UILabel>("ActionPointEffect", ui, false);
            Tween<TweenAlpha>(effect.gameObject);
            Tween<TweenPosition>(effect.gameObject);

            var skills = SkillTree(home);
            var raceReady = RaceReady(Make<RaceReadyPopup>("RaceReadyPopup", ui, false));
            var schedule = Make<TaskScheduleManager>("TaskScheduleManager", ui);
            var scheduleUI = Make<TaskScheduleUI>("TaskScheduleUI", schedule.transform, false);
            Wire(schedule, ("taskUI", scheduleUI));
            // Each list's six slots are made under its field name. BuildHomeTasks reads these
            // names: slots whose name starts with "schedule" unregister, and the rest register.
            foreach (string list in new[] { "homeButtonList", "officeButtonList", "gymButtonList", "scheduleButtonList" })
            {
                Wire(scheduleUI, (list, Many<ScheduledButton>(list, scheduleUI.transform, 6, true, b =>
                {
                    b.gameObject.AddComponent<BoxCollider>();
                    b.gameObject.AddComponent<UISprite>();
                    Wire(b, ("myButton", b.gameObject.AddComponent<UIButton>()));
                }).ToList()));
            }
            // A single purchase popup is made and passed both to the cash shop and to the monthly
            // package popup.
            PurchedPopup purched = Purched(ui);
            CashShopPopup cashShop = CashShop(ui, purched);
            Captioned("ShopButton", ui, "Shop", home.Button_Shop);
            Captioned("MonthEventButton", ui, "Monthly package", home.Button_MonthEvent);
            var attendance = Make<AttendancePopup>("AttendancePopup", ui, false);
            Wire(attendance, ("attendanceItems", Many<AttendanceItem>("Day", attendance.transform, 7, true, item =>
            {
                GameObject obtained = Make("Obtained", item.transform);
                obtained.AddComponent<UISprite>();
                Tween<TweenAlpha>(obtained);
                Wire(item, ("obtained", obtained));
            })));
            RandomBoxPopup randomBoxPopup = BoxPopup(ui, tutorial);

            // Five hidden fly boxes are made. BoxButtons receives them together with all fifteen
            // boxes of the three houses, flattened from the dictionary, and the cash shop.
            GameObject[] flyBoxes = Many<FlyBox>("FlyBox", ui, 5, false).Select(b => b.gameObject).ToArray();
            BoxButtons(boxes.Values.SelectMany(b => b).ToArray(), flyBoxes, cashShop);
            GameObject exit = Make("ExitPopup", ui, false);
            Make<UILabel>("Label_GameExit", exit.transform).text = "Quit the game?";
            Button("QuitButton", exit.transform, home.Button_ApplicationQuit);
            Button("CancelButton", exit.transform, home.Button_ExitCancle);
            Wire(home, ("blockPanel", Make("BlockPanel", ui, false)), ("homeObjs", houses),
                ("BoxFlyAni", flyBoxes),
                ("stevRandomBoxObjs", boxes["Steve"]), ("devitoRandomBoxObjs", boxes["Devito"]), ("marieRandomBoxObjs", boxes["Marie"]),
                ("portrait", portrait), ("questPanel", quests), ("actionPointEffect", effect), ("soundMgr", sound), ("homeTutorialManager", tutorial),
                ("skillPopup", skills), ("raceReadyPopup", raceReady), ("exitPopup", exit),
                ("taskRefillPopup", Make<TaskRefillPopup>("TaskRefillPopup", ui, false)), ("cashShopPopup", cashShop),
                ("levelUpPopup", Make<LevelUpPopup>("LevelUpPopup", ui, false)), ("randomBoxPopup", randomBoxPopup), ("profilePopup", profile),
                ("attendancePopup", attendance), ("monthEventPopup", Month(ui, purched)),
                ("randomBoxHUDPopup", BoxHUD(ui)), ("gemRequirePopup", GemRequire(ui)),
                ("dailyFinishPopup", Make<DailyFinishPopup>("DailyFinishPopup", ui, false)), ("gymLabelPopup", Make("GymLabel", ui, false)));
            // This call must stay after the wiring above. The refill and level-up popups exist
            // only once that call has run, and BuildHomeTasks finds them under ui with
            // GetComponentInChildren.
            BuildHomeTasks(home, ui, tutorial, skills);
            // This runs last, so the blanks fill only references that the explicit wiring left
            // unset. It includes inactive objects, but only scripts whose type lives in
            // HomeScene's assembly, and each gets its own one-level Deep.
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
                // The start positions lie on a diagonal 0.5 apart, so no two coincide: DEFAULT is
                // at (0,0,0), STREET_START at (0.5,0,-0.5), and so on up to GYM_START at (2,0,-2).
                Make(Key("KEY_POSITION_LIST", "KEY_POS_" + position), house.transform).transform.localPosition = new Vector3(x, 0f, -x);
                x += 0.5f;
            }
            return house;
        }

        /// <summary>One gauge per character stat.</summary>
        private static GageStatInfo[] Stats(Transform parent)
        {
            CHAR_STAT[] stats = (CHAR_STAT[])Enum.GetValues(typeof(CHAR_STAT));
            // Enum.GetValues returns the members sorted by value, so the gauges come in that
            // order, each named after its member and keyed by it.
            return stats.Select(s => Wire(Make<GageStatInfo>(s.ToString(), parent), ("statKey", s))).ToArray();
        }



        /// <summary>The KeyValue of a member of a key enum, given by names.</summary>
        private static string Key(string enumName, string member)
        {
            // Assembly.GetType needs the full type name, so each key enum must be a top-level type
            // outside any namespace. An unknown enum name gives null, and Enum.Parse then throws,
            // just as it does for an unknown member.
            return KeyEnum.GetKeyValue((Enum)Enum.Parse(typeof(HomeScene).Assembly.GetType(enumName), member));
        }

        /// <summary>Fills the component's unset references with blanks, then those of the game's components on the
        /// blanks made for it (one level down, so a blank never gets blanks of its own type forever).</summary>
        private static T Deep<T>(T component) where T : Component
        {
            Fill(component);
            // Only scripts on direct children count here. A script on the component's own object
            // has a different parent, and deeper blanks keep whatever Fill gave them.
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
            // The script type is found by name, so the path Prefabs/Home/Marie adds
            // MarieCharacter. The cast requires that type to derive from CharacterBase.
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
            // The click handler looks up the clicked button through UIButton.current instead of
            // capturing button, which is the prefab's own object. This way each instance calls its
            // own HomeMenuEvent.
            button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => UIButton.current.GetComponent<HomeMenuBT>().HomeMenuEvent()));
            foreach (string mark in new[] { "focusObj", "tutoArrow", "newMark" })
            {
                Wire(button, (mark, Make(mark, button.transform, false)));
            }
            foreach (string label in new[] { "reservationLabel", "clockLabel", "gymStatLabel" })
            {
                Wire(button, (label, Make<UILabel>(label, button.transform, false)));
            }
            // Fill runs after the explicit wiring, so it supplies only the references that are
            // still unset.
            return Fill(button).gameObject;
        }
    }
}
