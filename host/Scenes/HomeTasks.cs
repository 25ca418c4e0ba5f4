/*
 * Finishes the home scene's task side and defines the step component that its tutorial panels run
 * on. BuildHomeTasks looks up popups that BuildHome already made under ui, adds their buttons and
 * labels, and gives each schedule slot its click handler. It then turns the tutorial manager's
 * panels into a chain of TutorialStep objects through Step. A shown step runs its show handler
 * from OnEnable and then either waits for a tap or polls its done check every frame; its end
 * usually shows the next panel, sets a tutorial version, or opens a popup.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The task side of the home scene: the refill popup's pages and buttons, the level-up popup's close
        /// button, the scheduler's buttons, and the home tutorial's step panels (the skill popup's next step is
        /// the race lesson).
        /// </summary>
        private static void BuildHomeTasks(HomeScene home, Transform ui, Tutorial.TutorialHomeManager tutorial, SkillPopup skills)
        {
            // This relies on BuildHome having already made the popup under ui. Passing true to
            // GetComponentInChildren lets it find the popup while hidden.
            TaskRefillPopup refill = ui.GetComponentInChildren<TaskRefillPopup>(true);
            Transform taskPage = Make("TaskRefillItem", refill.transform).transform;
            UIButton ad = Button("ADButton", refill.transform, refill.Button_ADShow);
            UIButton gem = Button("GemButton", refill.transform, refill.Button_SpendGem);
            Make<UILabel>("GemPrice", gem.transform).text = "5";
            Button("CloseButton", refill.transform, refill.Button_Close);
            Wire(refill, ("localizeLabel", Make<LocalizeLabel>("RefillTitle", refill.transform)), ("apItem", Make("APRefillItem", refill.transform)), ("taskRefillItem", taskPage.gameObject),
                ("prevRefillTask", Fill(Make<HomeMenuBT>("PrevTask", taskPage))), ("nextRefillTask", Fill(Make<HomeMenuBT>("NextTask", taskPage))),
                ("freeAdLabel", Make<UILabel>("FreeAdLabel", ad.transform)), ("countDownLabel", Make<UILabel>("CountDown", ad.transform)),
                ("adBlock", Blocker("ADBlock", ad.transform)), ("gemBlock", Blocker("GemBlock", gem.transform)));

            LevelUpPopup levelUp = ui.GetComponentInChildren<LevelUpPopup>(true);
            UIButton close = Button("CloseButton", levelUp.transform, levelUp.Button_Close);
            Wire(levelUp, ("tutoArrowObj", Make("TutoArrow", close.transform, false)));

            TaskScheduleManager schedule = ui.GetComponentInChildren<TaskScheduleManager>(true);
            TaskScheduleUI scheduleUI = schedule.GetComponentInChildren<TaskScheduleUI>(true);
            Button("ScheduleButton", schedule.transform, schedule.Button_ShowSchedulePopup);
            Button("ScheduleCancelButton", schedule.transform, schedule.Button_CancelSchedule);
            Button("CloseButton", scheduleUI.transform, schedule.Button_CloseSchedulePopup);
            Wire(scheduleUI, ("progressButton", Button("RunButton", scheduleUI.transform, scheduleUI.Button_RunSchedule)));
            foreach (ScheduledButton slot in scheduleUI.GetComponentsInChildren<ScheduledButton>(true))
            {
                // Slots are named after their list, so the slots of scheduleButtonList unregister
                // while the home, office and gym slots register.
                EventDelegate.Callback click = slot.name.StartsWith("schedule") ? slot.Button_UnRegist : slot.Button_Regist;
                slot.GetComponent<UIButton>().onClick.Add(new EventDelegate(click));
            }

            // These are the direct children named Tutorial, in hierarchy order, so steps[i] is the
            // i-th panel BuildHome made. The indexes below reach 18 and need all nineteen.
            GameObject[] steps = tutorial.GetComponentsInChildren<Transform>(true).Where(t => t.parent == tutorial.transform && t.name.StartsWith("Tutorial"))
                .Select(t => t.gameObject).ToArray();
            // Showing a panel runs that step's show handler through OnEnable.
            Action<int> next = i => steps[i].SetActive(true);
            // This hands the following step to the manager: after the version is set,
            // Refresh_HomeTutorial runs. That is why steps 3, 6 and 9 are never shown through next
            // here.
            Action<int> version = v =>
            {
                ItemDB.Set_TutorialVersion(v);
                tutorial.Refresh_HomeTutorial();
            };
            // Builds a show handler for a room, which resets the task count before pointing the
            // arrow at that room.
            Func<HOME_ROOM, Action> lesson = room => () =>
            {
                home.Init_TaskCount();
                home.Progress_TutoArrowActive(room);
            };
            Step(steps[0], "Welcome home! Tasks in the office, the gym and at home make you stronger.", end: () => next(1));
            Step(steps[1], "Tasks cost action points, gold or gems, three times a day each.", end: () => next(2));
            Step(steps[2], "Let's go to work!", end: () => version(3));
            Step(steps[3], "The office: tap two tasks. Office work pays gold.", lesson(HOME_ROOM.OFFICE_ROOM), end: () => next(4));
            // Steps 4, 7 and 10 carry a done check, so their button does nothing. They end on
            // their own once Check_TutoTaskFinish returns true.
            Step(steps[4], "Do two office tasks.", done: home.Check_TutoTaskFinish, end: () => next(5));
            Step(steps[5], "Well done! Now the gym.", end: () => version(4));
            Step(steps[6], "The gym: tap two tasks. Training raises your stats.", lesson(HOME_ROOM.GYM_ROOM), end: () => next(7));
            Step(steps[7], "Do two gym tasks.", done: home.Check_TutoTaskFinish, end: () => next(8));
            Step(steps[8], "Well done! Now your home.", end: () => version(5));
            Step(steps[9], "Home: tap two tasks. Rest brings action points back.", lesson(HOME_ROOM.HOME_ROOM), end: () => next(10));
            Step(steps[10], "Do two home tasks.", done: home.Check_TutoTaskFinish, end: () => next(11));
            Step(steps[11], "Well done! Your work brings experience.", end: tutorial.Refresh_HomeTutorial);
            Step(steps[12], "A new level brings trick points. Back to the street!", end: () =>
            {
                home.TutorialSwipe();
                next(13);
            });
            // Step 13 ends by opening the skill popup. The popup's nextTutorial, set to steps[14]
            // at the end of this method, continues the tutorial from there.
            Step(steps[13], "Learn a trick with your points.", end: () => home.Progress_ShowSkillPopup(true));
            Step(steps[14], "Now try your trick in a race.", end: () => next(15));
            // Step 15 has neither a done check nor an end, so its button ignores taps; it only
            // points the arrow at the race button.
            Step(steps[15], "Tap the race button.", () => home.Progress_StreetButtonArrowActive(HOME_BT_TYPE.STREET_RACE));
            // This step ends by itself once the random box popup is active, and then sets tutorial
            // version 9.
            Step(steps[16], "You won a box: open it.", done: () => home.Get_RandomboxPopup().gameObject.activeSelf, end: () => ItemDB.Set_TutorialVersion(9));
            Step(steps[17], "Wear your new item: tap the reinforce button.", end: () => home.Progress_StreetButtonArrowActive(HOME_BT_TYPE.STREET_REINFORCE));
            Step(steps[18], "You are ready. Have a good ride!", end: () =>
            {
                tutorial.Progress_TutorialFinish();
                ItemDB.Set_FinishedTutorial();
            });
            // This replaces the NextTutorial object that SkillTree wired, because this Wire call
            // runs later.
            Wire(skills, ("nextTutorial", steps[14]));
        }


        /// <summary>Makes a tutorial panel a step with its text and a "next" button over the screen.</summary>
        private static void Step(GameObject panel, string text, Action show = null, Func<bool> done = null, Action end = null)
        {
            // The panels are hidden when this runs. On an active panel, OnEnable would fire inside
            // AddComponent before show is assigned, and the show handler would be missed.
            TutorialStep step = panel.AddComponent<TutorialStep>();
            step.show = show;
            step.done = done;
            step.end = end;
            Make<UILabel>("Text", panel.transform).text = text;
            Button("NextButton", panel.transform, step.Button_Next);
        }
    }

    /// <summary>
    /// A step panel of the home tutorial, as the scene's step objects are: on showing it calls its handlers
    /// (arrows, the task count), and it ends on a tap of its button or, if it waits for something, once that
    /// is done: it hides and calls its end (the next step, a tutorial key and the tutorial's refresh, ...).
    /// </summary>
    public class TutorialStep : MonoBehaviour
    {
        public Action show;
        public Func<bool> done;
        public Action end;

        private void OnEnable()
        {
            // This runs each time the panel is shown, so a step shown twice calls show twice.
            show?.Invoke();
        }

        private void Update()
        {
            // The check is polled every frame while the step is active. End hides the object,
            // which stops Update, so end runs once each time the step is shown.
            if (done != null && done())
            {
                End();
            }
        }

        /// <summary>The tap on the step's panel; a step that waits for something ignores it.</summary>
        public void Button_Next()
        {
            // A step with no end also ignores the tap and stays shown.
            if (done == null && end != null)
            {
                End();
            }
        }

        private void End()
        {
            // The panel is hidden before end runs, so a handler that shows the next panel does so
            // with this one already closed.
            gameObject.SetActive(false);
            end?.Invoke();
        }
    }
}
