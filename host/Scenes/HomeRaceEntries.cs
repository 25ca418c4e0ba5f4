using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The home's race ready popup: the stage page (the chapter arrows, five stage buttons with
        /// their number, check mark and three stars, the selected stage's label, and the buttons to
        /// the Grand Prix and free ride pages), the Grand Prix page (the bosses of the table, each a
        /// tappable model with its cleared mark and level-cap badge, and the selected boss's name and
        /// cost), the free ride page, the start button and the player's stat gauges.
        /// </summary>
        private static RaceReadyPopup RaceReady(RaceReadyPopup popup)
        {
            Transform t = popup.transform;
            var map = Make<MapSelectPopup>("MapSelectPopup", t, false);
            Wire(map, ("stageButtons", Many<MapSelectButton>("Stage", map.transform, 5, true, b =>
            {
                b.gameObject.AddComponent<UISprite>();
                b.gameObject.AddComponent<BoxCollider>();
                UIToggle toggle = b.gameObject.AddComponent<UIToggle>();
                toggle.group = 3;
                toggle.activeSprite = Make<UISprite>("Check", b.transform);
                b.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => map.Button_SelectStage(b)));
                UILabel number = Make<UILabel>("Number", b.transform);
                number.text = (b.name[b.name.Length - 1] - '0' + 1).ToString();
                Wire(b, ("buttonSprite", b.GetComponent<UISprite>()), ("boxCollder", b.GetComponent<BoxCollider>()), ("toggle", toggle),
                    ("stageLabel", number), ("stars", Many<UISprite>("Star", b.transform, 3)));
            })), ("stageLabel", Make<UILabel>("StageLabel", map.transform)));
            Button("PrevChapter", map.transform, map.Button_PrevChapter);
            Button("NextChapter", map.transform, map.Button_NextChapter);
            Button("WorldGrandPrixButton", map.transform, map.Button_WorldGrandPrix);
            Button("FreeModeButton", map.transform, map.Button_FreeMode);

            var grandPrix = Make<PopupWorldGrandPrix>("PopupWorldGrandPrix", t, false);
            var bosses = Make<WorldGrandPrixBossManager>("WorldGrandPrixBossManager", grandPrix.transform);
            Wire(bosses, ("bossNameLabel", Make<UILabel>("BossName", bosses.transform)), ("costLabel", Make<UILabel>("ChallengeCost", bosses.transform)),
                ("bosses", Many<BossCharacterAssembly>("Boss", bosses.transform, 28, true, b =>
            {
                b.gameObject.AddComponent<Animator>();
                b.gameObject.AddComponent<BoxCollider>();
                b.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(b.Button_BossFocus));
                GameObject lvCap = Make("LvCap", b.transform, false);
                Wire(b, ("controllers", Enumerable.Range(0, 4).Select(i => new RuntimeAnimatorController()).ToArray()),
                    ("clearObj", Make("Clear", b.transform, false)), ("lvCapObj", lvCap), ("lvCapLabel", Make<UILabel>("LvCapLabel", lvCap.transform)));
            })));

            var freeMode = Make<FreeModePopup>("FreeModePopup", t, false);
            Wire(freeMode, ("consumablePopup", Make("ConsumablePopup", freeMode.transform, false)));
            UIButton tutoClose = Make<UIButton>("TutoPopupClose", t);
            tutoClose.gameObject.AddComponent<BoxCollider>();
            return Wire(popup, ("mapSelectPopup", map), ("worldGrandPrixPopup", Wire(grandPrix, ("bossManager", bosses))),
                ("freeModePopup", Fill(freeMode)), ("startButton", Make<UIButton>("StartButton", t)),
                ("buttonInfos", Many<Transform>("ButtonInfo", t, 3).Select(i => i.gameObject).ToArray()), ("consumablePopup", RaceConsumables(popup)),
                ("infos", Stats(t)), ("raceStartArrow", Make("RaceStartArrow", t, false)), ("tutoPopupClose", tutoClose.gameObject));
        }

        /// <summary>
        /// The versus screen before a Grand Prix race: the boss's and the player's name labels, the
        /// boss model and the old-time rider's own model (both hidden until the scene picks one), the
        /// player's model and the three characters' models (hidden), each with its animator, the four
        /// animator controllers and a camera per body.
        /// </summary>
        [Scene("WorldGrandFrixVSScene")]
        private static void BuildWorldGrandPrixVS()
        {
            var vs = Make<WorldGrandPrixVSScene>("WorldGrandPrixVSScene");
            Transform t = vs.transform;
            Wire(vs, ("bossLabel", Make<UILabel>("BossLabel", t)), ("playerLabel", Make<UILabel>("PlayerLabel", t)),
                ("aiModel", VSModel("BossModel", t, LoadingAssembly.RiderType.AI, false)),
                ("oldManModel", VSModel("OldManModel", t, LoadingAssembly.RiderType.AI, false)));
            vs.playerModel = VSModel("PlayerModel", t, LoadingAssembly.RiderType.player, true);
            vs.steveModel = VSModel("SteveModel", t, LoadingAssembly.RiderType.player, false);
            vs.marieModel = VSModel("MarieModel", t, LoadingAssembly.RiderType.player, false);
            vs.devitoModel = VSModel("DevitoModel", t, LoadingAssembly.RiderType.player, false);
        }

        private static LoadingAssembly VSModel(string name, Transform parent, LoadingAssembly.RiderType type, bool active)
        {
            var model = Make<LoadingAssembly>(name, parent, active);
            model.type = type;
            model.gameObject.AddComponent<Animator>();
            model.animControllers = Enumerable.Range(0, 4).Select(i => new RuntimeAnimatorController()).ToArray();
            return Wire(model, ("cameras", Many<Camera>("Camera", model.transform, 3).Select(c => c.gameObject).ToArray()));
        }

        /// <summary>
        /// The tutorial course, loaded beside the race scene by the title: a course as the stage
        /// maps have, TutorialMgrPlay with its 27 step objects (hidden; PlayTutorial shows one; the first,
        /// a step with its text, starts the race scene's countdown on its button), and
        /// the tutorial trigger with its collider "Collider_TutorialTrigger", which TutorialMgrPlay
        /// looks up every frame.
        /// </summary>
        [Scene("Tutorial")]
        private static void BuildTutorial()
        {
            BuildCourse();
            var tutorial = Make<TutorialMgrPlay>("TutorialMgrPlay");
            for (int i = 0; i < 27; i++)
            {
                Wire(tutorial, ("playSceneTuto" + i.ToString("00"), Make("PlaySceneTuto" + i.ToString("00"), tutorial.transform, false)));
            }
            Step(tutorial.playSceneTuto00, "Ride down the hill to the goal line. Ready?", end: () => PlayUIManager.Instance.PlayTrafficEffect());
            var trigger = Make<BoxCollider>("Collider_TutorialTrigger", Make("TutorialTrigger").transform);
            trigger.tag = "TutorialTrigger";
            trigger.isTrigger = true;
        }
    }
}
