using System;
using DownHillMasters;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The character select scene: CharacterSelect with the three character buttons named by their slot
        /// ("0" Steve, "1" Marie, "2" Devito, each clicking Button_SelectCharacter with itself), their select
        /// animators, the description panel, the start and exit buttons, and the exit (quit, cancel), tutorial (its text,
        /// the arrows to the characters) and new-character popups, hidden; a SoundMgr.
        /// </summary>
        [Scene("SelectScene")]
        private static void BuildSelect()
        {
            // The returned SoundMgr is not kept; the scene only needs it to exist.
            Sound();
            var select = Make<CharacterSelect>("CharacterSelect");
            Transform root = select.transform;
            // Slot i names button "i" and pairs it with slots[i], so the buttons run Steve, Marie,
            // Devito. This is not the charCode order of CharacterButtonInfo, where Devito is 2 and
            // Marie is 3.
            KEY_CHARACTER_LIST[] slots = { KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE, KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE, KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO };
            var infos = new CharacterInfo[3];
            var animators = new AnimatoresHave[3];
            var texts = new CharacterDescriptionString[3];
            var arrows = new GameObject[3];
            // Built before the loop because each character's tutorial arrow is parented under it.
            GameObject tutorial = Make("TutorialPopup", root, false);
            Make<UILabel>("Label", tutorial.transform).text = "Choose your rider, then tap Start.";
            for (int i = 0; i < 3; i++)
            {
                CharacterInfo info = infos[i] = Make<CharacterInfo>(i.ToString(), root);
                GameObject go = info.gameObject;
                go.AddComponent<BoxCollider>();
                // A shared UIToggle group lets NGUI keep only one of the three buttons checked at
                // a time.
                go.AddComponent<UIToggle>().group = 1;
                // go is declared inside the loop, so each lambda captures its own button and
                // passes itself, not the last one made.
                go.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => select.Button_SelectCharacter(go)));
                GameObject level = Make("LevelPanel", go.transform);
                Wire(info, ("character", slots[i]), ("disableColorSprite", new[] { Make<UISprite>("Portrait", go.transform) }),
                    ("newInfo", Make("New", go.transform, false)), ("countDownLabel", Make<UILabel>("CountDown", go.transform, false)),
                    ("levelPanel", level), ("levelLabel", Make<UILabel>("Level", level.transform)), ("selectArrow", Make("SelectArrow", go.transform, false)));
                Fill(info);
                // Animator entries and description strings carry the slot's enum name and share
                // index i with infos, so the three arrays stay aligned.
                animators[i] = new AnimatoresHave { name = slots[i].ToString(), selectAnimators = new[] { Make<Animator>("Model" + i, root) } };
                texts[i] = new CharacterDescriptionString { sName = slots[i].ToString() };
                arrows[i] = Make("TutorialArrow" + i, tutorial.transform);
            }
            // Built after the loop because it is wired with the full infos array.
            var newCharacter = Make<SelectOtherCharacter>("SelectOtherCharacter", root, false);
            UIButton take = Button("SelectButton", newCharacter.transform, newCharacter.Button_SelectNewCharacter);
            Wire(newCharacter, ("characterInfos", infos), ("buttonCollider", take.GetComponent<BoxCollider>()));
            Fill(newCharacter);
            var description = Make<CharacterDescription>("CharacterDescription", root);
            // The description tween starts disabled, so it plays only when code starts it.
            Fill(Wire(description, ("tweenPosition", Tween<TweenPosition>(description.gameObject))));
            GameObject exit = Make("ExitPopup", root, false);
            Make<UILabel>("Label_GameExit", exit.transform).text = "Quit the game?";
            Button("QuitButton", exit.transform, select.Button_ApplicationQuitOk);
            Button("CancelButton", exit.transform, select.Button_ExitCancle);
            Wire(select, ("selectAnimatorList", animators), ("chracterDescriptionString", texts), ("characterInfos", infos),
                ("characterInfo", description), ("gameStart", Button("GameStart", root, select.Button_GameStart)), ("selectNewCharacter", newCharacter),
                ("exitButton", Button("ExitButton", root, select.Button_ExitPopup).gameObject), ("inputBlock", Make("InputBlock", root, false)), ("exitPopup", exit),
                ("tutorialPopup", tutorial), ("tutorialGameStartArrow", Make("GameStartArrow", root, false)),
                ("tutorialCharacterArrows", arrows));
            Fill(select);
        }

        /// <summary>The scene's SoundMgr with its AudioSource.</summary>
        private static SoundMgr Sound()
        {
            GameObject go = Make("SoundMgr");
            go.AddComponent<AudioSource>();
            return go.AddComponent<SoundMgr>();
        }

        /// <summary>A tween on go that waits to be played, as NGUI tweens played from code are set in a scene.</summary>
        private static T Tween<T>(GameObject go) where T : UITweener
        {
            T tween = go.AddComponent<T>();
            tween.enabled = false;
            return tween;
        }

    }
}
