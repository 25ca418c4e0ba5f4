/*
 * Builds the race scene and the prefabs it loads at runtime. BuildRace lays out the race director,
 * the sound object, a camera rig per player and the UI root, whose PlayUIManager is handed the
 * "Prefabs/UI/PlayerUI" resource that BuildPlayerUI produces under the same path. BuildPlayerUI
 * assembles one HUD from a play panel and a hidden result panel, using Exits for each result's
 * buttons and ResultTable for the ranked tables. The pause menu reaches player 1's HUD only when a
 * button is clicked, so it does not depend on any HUD existing at build time. RaceKit.Controller
 * makes the animator controllers the camera rigs carry.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The race scene: the race director, the sound, the four player cameras (each stand-by camera
        /// animator carries StandByCamState), and the UI root with PlayUIManager, the traffic-light
        /// countdown, the fade and the pause menu (hidden) with its buttons: resume and quit of
        /// PlayUIManager, restart, home and title of player 1's HUD (made at the race's start). The
        /// course comes as its own scene.
        /// </summary>
        [Scene("Santorini")]
        private static void BuildRace()
        {
            Make<DownHillRider>("DownHillRider");
            // AddComponent returns the new AudioSource, so .gameObject leads back to the same
            // object and SoundMgr ends up beside its AudioSource.
            Make("SoundMgr").AddComponent<AudioSource>().gameObject.AddComponent<SoundMgr>();

            var cameras = Make<CameraMgr>("CameraMgr");
            cameras.mainCamera = Make<Camera>("Main Camera", cameras.transform).gameObject;
            // All three lists start empty; the loop below fills allCameraList and flexibleCamList,
            // while otherCameras is left empty here.
            cameras.otherCameras = new System.Collections.Generic.List<GameObject>();
            cameras.allCameraList = new System.Collections.Generic.List<CamBasePos>();
            cameras.flexibleCamList = new System.Collections.Generic.List<GameObject>();
            // The counter starts at 1, so the objects are numbered 1 to 4 and the same number is
            // cast to PlayerNum for the camera's playerNum.
            for (int i = 1; i <= 4; i++)
            {
                var camBase = Make<CamBasePos>("CamBasePos" + i, cameras.transform);
                // The hierarchy is CamBasePos, then CamPosSpot, then FlexibleCam; the camera's
                // parentCamPosSpot points one level up, to the spot.
                GameObject spot = Make("CamPosSpot" + i, camBase.transform);
                GameObject cam = Make("FlexibleCam" + i, spot.transform);
                cam.AddComponent<Camera>();
                // Each camera's animator gets a controller listing four behaviour types, through
                // RaceKit.Controller.
                cam.AddComponent<Animator>().runtimeAnimatorController = RaceKit.Controller(typeof(StandByCamState),
                    typeof(CameraStandByState), typeof(PlayCamState), typeof(PlayTargetState));
                camBase.ownFlexibleCam = cam.AddComponent<FlexibleCam>();
                camBase.ownFlexibleCam.playerNum = (PlayerNum)i;
                camBase.ownFlexibleCam.parentCamPosSpot = spot;
                // The target is made under the base, as a sibling of the spot, so it does not move
                // with the camera.
                camBase.ownFlexibleCam.targetObj = Make("CamTarget" + i, camBase.transform);
                // Both lists are appended in the same loop pass, so player i's base and camera
                // share index i - 1 in their lists.
                cameras.allCameraList.Add(camBase);
                cameras.flexibleCamList.Add(cam);
            }

            var ui = Make<PlayUIManager>("UI Root");
            // The path matches the Prefab attribute on BuildPlayerUI, so the HUD built there is
            // the one PlayUIManager receives.
            Wire(ui, ("playerUIPrefab", Resources.Load("Prefabs/UI/PlayerUI")));
            Wire(ui, ("fadeTexture", Make("FadeTexture", ui.transform, false).AddComponent<TweenAlpha>()));
            ui.trafficLightPanel = Make("TrafficLight", ui.transform, false);
            // The countdown label sits inside the hidden traffic-light panel and carries both an
            // alpha and a scale tween; the panel's TraffocCountMgr is given this label.
            var countdown = Make<UILabel>("CountDown", ui.trafficLightPanel.transform);
            countdown.gameObject.AddComponent<TweenAlpha>();
            countdown.gameObject.AddComponent<TweenScale>();
            Wire(ui.trafficLightPanel.AddComponent<TraffocCountMgr>(), ("countdownLabel", countdown));
            ui.popupMenu = Make("PopupMenu", ui.transform, false);
            Transform menu = ui.popupMenu.transform;
            Make<UILabel>("PauseLabel", menu).text = "PAUSE";
            Captioned("Button_Return", menu, "Resume", ui.Button_Return);
            // The lambda calls Get_PlayerUI at click time rather than now, because no HUD exists
            // while the scene is being built.
            Captioned("RestartTouchBtn", menu, "Restart", () => ui.Get_PlayerUI(PlayerNum.Player_Num1).RestartTouchBtn());
            Captioned("GoHomeTouchBtn", menu, "Home", () => ui.Get_PlayerUI(PlayerNum.Player_Num1).GoHomeTouchBtn());
            Captioned("GoTitleTouchBtn", menu, "Title", () => ui.Get_PlayerUI(PlayerNum.Player_Num1).GoTitleTouchBtn());
            Captioned("Button_QuitGame", menu, "Quit", ui.Button_QuitGame);
        }

        /// <summary>A result's exits under parent, joined to the HUD's handlers: Next stage (where a stage
        /// follows), Restart and Home.</summary>
        private static UIButton[] Exits(Transform parent, PlayerUI hud, bool nextStage)
        {
            // Without a following stage, next is null; the array keeps three slots in the order
            // next, restart, home, and the filter below drops the null. The result is three
            // buttons or two.
            UIButton next = nextStage ? Captioned("Button_NextStage", parent, "Next stage", hud.Button_NextStage) : null;
            UIButton[] exits = { next, Captioned("Button_ReStart", parent, "Restart", hud.Button_ReStart), Captioned("Button_GoHome", parent, "Home", hud.Button_GoHome) };
            return exits.Where(b => b != null).ToArray();
        }

        /// <summary>
        /// One player's race HUD (PlayUIManager makes one per human racer): the play panel with
        /// timer, speed, live rank, gauges, touch buttons, active item and skill input, and the result
        /// panel (hidden) with the rank popup, the three result tables, the box popup (its stage and
        /// Grand Prix exits, the tutorial's covers over all but Home) and the no-box popup (the exits
        /// of each panel).
        /// </summary>
        [Prefab("Prefabs/UI/PlayerUI")]
        private static GameObject BuildPlayerUI()
        {
            var hud = Make<PlayerUI>("PlayerUI");
            GameObject play = Make("PlayUIPanel", hud.transform);
            Wire(hud, ("playUPanel", play));
            var rank = Make<RaceRank>("RaceRank", play.transform);
            Fill(rank);
            Wire(hud, ("raceRank", rank));
            Wire(hud, ("healthGage", Fill(Make<SlideGageUI>("HealthGage", play.transform))));
            Wire(hud, ("boosterGage", Fill(Make<SlideGageUI>("BoosterGage", play.transform))));
            var boost = Make<BoostEffectAlpha>("BoostEffect", play.transform, false);
            boost.boosterEffect = Make<UISprite>("BoosterEffectSprite", boost.transform);
            Wire(hud, ("boostEff", boost.gameObject));
            // Each string is used both as the object's name and as the HUD field it is wired into,
            // so the two must match.
            foreach (string button in new[] { "leftTouchBtn", "rightTouchBtn", "jumpTouchBtn", "brakeTouchBtn", "boosterTouchBtn" })
            {
                var touch = Make<UIButton>(button, play.transform);
                touch.gameObject.AddComponent<BoxCollider>();
                Wire(hud, (button, touch.gameObject));
            }
            // This reads jumpTouchBtn back right after the loop and relies on the loop's Wire call
            // having set that field.
            hud.jumpTouchBtn.AddComponent<TweenPosition>();
            var activeLabel = Make<UILabel>("ActiveLabel", play.transform, false);
            activeLabel.gameObject.AddComponent<TweenScale>();
            activeLabel.gameObject.AddComponent<TweenAlpha>();
            Wire(hud, ("activeLabel", activeLabel));
            Wire(hud, ("passivePopup", Fill(Make<PassivePopup>("PassivePopup", play.transform, false))));
            Wire(hud, ("skillInputContainerUI", Make("SkillInputContainer", play.transform, false)));
            Wire(hud, ("skillInputedGrid", Make<UIGrid>("SkillInputGrid", play.transform)));
            Wire(hud, ("consumablePanel", Make("ConsumablePanel", play.transform, false)));
            Wire(hud, ("timerLabel", Make<UILabel>("TimerLabel", play.transform)));
            Wire(hud, ("speedLabel", Make<UILabel>("SpeedLabel", play.transform)));
            Wire(hud, ("minimapUI", Make("MinimapUI", play.transform)));
            Wire(hud, ("activeItemSlot", Make("ActiveItemSlot", play.transform)));
            // The Find path depends on the slot made just above being named ActiveItemSlot under
            // PlayUIPanel; the icon becomes a child of that slot.
            Wire(hud, ("activeItem", Make<UISprite>("ActiveItem", hud.transform.Find("PlayUIPanel/ActiveItemSlot"))));

            var result = Make<ResultUI>("ResultUI", hud.transform, false);
            Wire(hud, ("resultUIPanel", result));
            GameObject popUp = Make("PopUpResultPanel", result.transform, false);
            Wire(result, ("popUpResultPanel", popUp));
            Wire(result, ("popUpRank", Make<UISprite>("PopUpRank", popUp.transform)));
            // Each pair gives the field name, which is also the table's object name, and the
            // number of rider rows to build.
            foreach ((string panel, int riders) in new[] { ("worldResultPanel", 2), ("normalResultPanel", 4), ("freeResultPanel", 1) })
            {
                Wire(result, (panel, ResultTable(panel, result.transform, riders)));
            }
            var box = Make<RandomBoxResultUI>("RandomBoxResultUI", result.transform, false);
            Wire(box, ("boxSprite", Make<UISprite>("BoxSprite", box.transform)));
            // Find fetches the sprite made on the line above so that a fade tween can be added to
            // its object.
            box.transform.Find("BoxSprite").gameObject.AddComponent<TweenAlpha>();
            Wire(box, ("boxRemoveAlpha", Make<TweenAlpha>("BoxRemoveAlpha", box.transform)));
            GameObject full = Make("CantObtainBoxPanel", box.transform, false);
            Make<UILabel>("Label", full.transform).TextKey = 60002211;
            Wire(box, ("cantObtainBoxPanel", full));
            GameObject normal = Make("NormalButtons", box.transform, false);
            GameObject world = Make("WorldButtons", box.transform, false);
            // With nextStage set, the normal exits come back as Next stage, Restart and Home, so
            // exits[2] is Home and the tutorial arrow is placed there. The world exits are built
            // but not kept.
            UIButton[] exits = Exits(normal.transform, hud, true);
            Exits(world.transform, hud, false);
            Wire(box, ("normalButtons", normal), ("worldButtons", world), ("tutoArrowObj", Make("TutoArrow", exits[2].transform, false)),
                ("blockPanels", exits.Select((b, i) => Blocker("BlockPanel" + i, b.transform)).ToArray()));
            Fill(box);
            Wire(result, ("randomBoxResultUI", box));
            var noBox = Make<NoBoxResultUI>("NoBoxResultUI", result.transform, false);
            foreach (string panel in new[] { "losePanel", "worldLosePanel", "winPanel", "freePanel" })
            {
                GameObject shown = Make(panel, noBox.transform, false);
                // Only the win panel gets a Next stage button; every panel gets Restart and Home.
                Exits(shown.transform, hud, panel == "winPanel");
                Wire(noBox, (panel, shown));
            }
            // Find("winPanel") works because the loop names each panel object after its field.
            Wire(noBox, ("winLabel", Make<UILabel>("WinLabel", noBox.transform.Find("winPanel"))));
            Make<UILabel>("LoseLabel", noBox.transform.Find("losePanel")).TextKey = 60002274;
            Wire(result, ("noBoxResultUI", noBox));
            Wire(result, ("grandMasterResultUI", Make("GrandMasterResultUI", result.transform, false)));
            return Fill(hud).gameObject;
        }

        /// <summary>A result table of a row for each rider of its mode (the Grand Prix's two, the stage race's four,
        /// free ride's one); the rows' rank labels are fixed by position.</summary>
        private static ResultPanel ResultTable(string name, Transform parent, int riders)
        {
            var table = Make<ResultPanel>(name, parent, false);
            // The four suffixes limit riders to at most four, because suffixes[i] is indexed by
            // row. The callers pass 2, 4 and 1.
            string[] suffixes = { "st", "nd", "rd", "th" };
            var rows = new MatchResultsBanner[riders];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = Make<MatchResultsBanner>("Row" + (i + 1), table.transform);
                var rank = Make<UILabel>("RankLabel", rows[i].transform);
                // Ranks are 1-based by position. For example, row index 0 gets the text "1" with
                // the suffix "st", and row index 3 gets "4" with "th".
                rank.text = (i + 1).ToString();
                Wire(rows[i], ("rankLabel", rank));
                Wire(rows[i], ("rankSuffix", Make<UILabel>("RankSuffix", rows[i].transform)));
                // Find fetches the suffix label wired on the line above to set its fixed text.
                rows[i].transform.Find("RankSuffix").GetComponent<UILabel>().text = suffixes[i];
                Wire(rows[i], ("raceStarts", new[] { Make<UISprite>("Star1", rows[i].transform), Make<UISprite>("Star2", rows[i].transform), Make<UISprite>("Star3", rows[i].transform) }));
                // Index 0 is the Victory object and index 1 is Defeat; both start hidden.
                Wire(rows[i], ("worldGrandVictory", new[] { Make("Victory", rows[i].transform, false), Make("Defeat", rows[i].transform, false) }));
                Fill(rows[i]);
            }
            Wire(table, ("matchResultsBanners", rows));
            return table;
        }

        /// <summary>The icon of one skill key entered in a trick's key window.</summary>
        [Prefab("Prefabs/Prefab_SkillInputUI")]
        private static GameObject BuildSkillInputIcon()
        {
            var icon = Make<UISprite>("Prefab_SkillInputUI");
            // Each entered-key icon carries a scale tween.
            icon.gameObject.AddComponent<TweenScale>();
            return icon.gameObject;
        }

        /// <summary>The race setup carried across scenes.</summary>
        [Prefab("Prefabs/GameStruct")]
        private static GameObject BuildGameStruct()
        {
            return Make<GameStruct>("GameStruct").gameObject;
        }

        /// <summary>The next scene's type and map, carried into the loading scene.</summary>
        [Prefab("Prefabs/NextSceneInfo")]
        private static GameObject BuildNextSceneInfo()
        {
            return Make<NextSceneInfo>("NextSceneInfo").gameObject;
        }
    }

    /// <summary>Helpers of the race builders.</summary>
    internal static class RaceKit
    {
        /// <summary>An animator controller whose states carry these StateMachineBehaviours.</summary>
        public static RuntimeAnimatorController Controller(params Type[] behaviours)
        {
            // The listed behaviour types are appended in the order given, and params allows any
            // count, including none.
            var controller = new RuntimeAnimatorController();
            controller.BehaviourTypes.AddRange(behaviours);
            return controller;
        }
    }
}
