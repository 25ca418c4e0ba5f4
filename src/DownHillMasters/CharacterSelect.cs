/*
 * Runs the character selection scene: the player picks one of three characters, sees its animation
 * and description, then starts the game and moves on to the home scene. Awake loads the tables and
 * the item database and uses the user data to decide whether the tutorial popup and the exit
 * button show. Start disables the start button, binds ESC to the exit popup, begins preloading the
 * home scene with activation held back, and preselects the last played character when no new
 * character is due. When the user data reports that a new character can be gained, Update opens
 * the new character flow once and clears every selection. Starting stores the choice, opens the
 * character in the user data and fades out before the preloaded scene is allowed to activate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DownHillMasters;
using UnityEngine.SceneManagement;

namespace DownHillMasters
{
    /// <summary>
    /// One character's set of animators, all driven together by clip name.
    /// </summary>
    [Serializable]
    public class AnimatoresHave
    {
        public string name;
        public Animator[] selectAnimators;

        public void Play(string clipName)
        {
            for (int i = 0; i < selectAnimators.Length; i++)
            {
                selectAnimators[i].Play(clipName);
            }
        }

        /// <summary>
        /// Animators already in a state tagged NoneSelect are skipped, so only those that have left
        /// idle are sent to the "return" clip.
        /// </summary>
        public void Progress_ForceReturn()
        {
            for (int i = 0; i < selectAnimators.Length; i++)
            {
                // 캐릭터 선택이 안된 상태에서만 돌아가게 해야해

                if (selectAnimators[i].GetCurrentAnimatorStateInfo(0).IsTag("NoneSelect") == false)
                {
                    selectAnimators[i].Play("return");
                }
            }
        }
    }

    /// <summary>
    /// Inspector-filled text for one character, read at the same index as selectAnimatorList (0 to
    /// 2).
    /// </summary>
    [Serializable]
    public class CharacterDescriptionString
    {
        public string sName;
        public int jobKey;
        public string sAge;
        public string sDescription;

        public string Get_Name() { return sName; }
        public int Get_JobKey() { return jobKey; }
        public string Get_Age() { return sAge; }
        public string Get_Description() { return sDescription; }
    }

    public class CharacterSelect : BaseScene
    {
        private UserData userData = null;

        [Header("선택 가능한 캐릭터 부분")]
        [SerializeField] AnimatoresHave[] selectAnimatorList = null;
        [Header("선택 가능한 캐릭터 부분")]
        [SerializeField] CharacterDescriptionString[] chracterDescriptionString = null;
        /// <summary>
        /// The chosen character. It is NONE until the first pick, and Progress_GameStart does
        /// nothing while it stays NONE.
        /// </summary>
        private KEY_CHARACTER_LIST selectCharacter = KEY_CHARACTER_LIST.NONE;

        [SerializeField] GameObject inputBlock = null;

        [Header("캐릭터 선택 버튼들")]
        [SerializeField] CharacterInfo[] characterInfos = null;

        [Header("캐릭터 설명 부분")]
        [SerializeField] CharacterDescription characterInfo = null;
        [SerializeField]
        [Header("게임 시작 버튼")]
        UIButton gameStart;

        [Header("게임 종료 팝업")]
        [SerializeField] GameObject exitPopup = null;

        [Header("캐릭터 선택 처리")]
        [SerializeField] SelectOtherCharacter selectNewCharacter;
        private bool newCharacterProcess = false;

        [SerializeField] GameObject exitButton = null;

        [SerializeField]
        [Header("튜토리얼 팝업")]
        GameObject tutorialPopup = null;
        [SerializeField] GameObject tutorialGameStartArrow = null;
        [SerializeField] GameObject[] tutorialCharacterArrows = null;

        /// <summary>
        /// Home scene preload started in Start. Progress_LoadNextScene only switches its activation
        /// flag, so the load must have begun by then.
        /// </summary>
        AsyncOperation homeAsync = null;

        private bool selectTutorialFinish;

        // Use this for initialization
        // 캐릭터 선택을 하고 Init을 해야해. start에서 불러오면 초기화가 안된 DB로 접근하게됨
        void Awake()
        {
            TableManager.GetInstance();

            ItemDB.Set_Load();
            ItemDB.Get_Instance();
            ItemDB.Init_CharBasicDataInsert();

            userData = ItemDB.userData;


            // The tutorial popup shows and the exit button hides until the select tutorial is
            // recorded as finished.
            selectTutorialFinish = userData.Check_TutoFinishedCharacterSelect();
            tutorialPopup.gameObject.SetActive(!selectTutorialFinish);
            exitButton.SetActive(selectTutorialFinish);
        }
        void Start()
        {
            // The start button stays disabled and unclickable until Progress_SelectCharacter
            // enables it.
            Progress_GameStartButtonSetting(false);

            InputManager.Instance().Init_ESCAction(Button_ExitPopup);

            // The preload begins right away, so the home scene is mostly loaded by the time the
            // player presses start.
            StartCoroutine(Progress_LoadHomeAsync());

            // 다음 캐릭터를 얻을 수 있는 시간이 아니라면
            if (userData.Check_CanGetCharacter() == false)
            {
                // The last played character is preselected only when no new character is due. The
                // case order matches the order of characterInfos, and any other enum value leaves
                // nothing selected.
                switch (userData.Get_PlayCharacterEnum())
                {
                    case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                        characterInfos[0].Progress_ToggleSelect();
                        Progress_SelectCharacter(0);
                        break;
                    case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                        characterInfos[1].Progress_ToggleSelect();
                        Progress_SelectCharacter(1);
                        break;
                    case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                        characterInfos[2].Progress_ToggleSelect();
                        Progress_SelectCharacter(2);
                        break;
                }
            }
        }
        void Update()
        {
            // 다음 캐릭터 획득 시간이 지나면 다음 캐릭터 획득 이벤트를 연다
            if (userData.Check_CanGetCharacter() && newCharacterProcess == false)
            {
                // The flag limits this block to one run, even though Check_CanGetCharacter keeps
                // returning true on later frames; this class only ever sets it to true.
                newCharacterProcess = true;
                selectNewCharacter.Init_SelectNewCharacter();

                // The loop count comes from characterInfos.Length but also indexes
                // selectAnimatorList, so both arrays need the same size.
                for (int i = 0; i < characterInfos.Length; i++)
                {
                    selectAnimatorList[i].Progress_ForceReturn();
                    characterInfos[i].Progress_ToggleDeSelect();
                    characterInfo.Progress_Reset();
                }
            }
        }
        // Function Area
        private void Progress_SelectCharacter(int index)
        {
            // 현재 있는 캐릭터는 선택이 안되게

            KEY_CHARACTER_LIST selectCharacter = KEY_CHARACTER_LIST.NONE;

            // The local selectCharacter hides the field, so this.selectCharacter still holds the
            // previous pick until it is overwritten below. For example, index 1 gives MARIE, and
            // an index outside 0 to 2 leaves NONE.
            switch (index)
            {
                case 0: selectCharacter = KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE; break;
                case 1: selectCharacter = KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE; break;
                case 2: selectCharacter = KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO; break;
            }

            // Picking the current character again does nothing: with MARIE chosen, index 1 maps
            // back to 1 and the method returns without replaying the animation.
            if (index == Get_CharacterIndex(this.selectCharacter))
                return;

            // An index of -1 means nothing was picked yet, so there is no previous animation to
            // return.
            if (Get_CharacterIndex(this.selectCharacter) >= 0)
            {
                selectAnimatorList[Get_CharacterIndex(this.selectCharacter)].Progress_ForceReturn();
            }

            this.selectCharacter = selectCharacter;
            selectAnimatorList[index].Play("Select");
            // The enum value cast to int is used as the name's text key, so each character key
            // doubles as its localization key.
            characterInfo.Init_CharacterDescription((int)selectCharacter, chracterDescriptionString[index].Get_JobKey(), chracterDescriptionString[index].Get_Age(), chracterDescriptionString[index].Get_Description());
            // The start arrow shows only while the tutorial is unfinished, and the arrows pointing
            // at characters hide as soon as any pick is made.
            tutorialGameStartArrow.SetActive(!selectTutorialFinish);

            for (int i = 0; i < tutorialCharacterArrows.Length; i++)
            {
                tutorialCharacterArrows[i].SetActive(false);
            }

            Progress_GameStartButtonSetting(true);
        }

        private void Progress_GameStartButtonSetting(bool active)
        {
            // Normal when active, Disabled otherwise; the collider is switched as well, so a
            // disabled button also takes no taps.
            UIButtonColor.State state = (active) ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
            gameStart.SetState(state, true);
            gameStart.GetComponent<BoxCollider>().enabled = active;
        }

        public void Progress_GameStart()
        {
            if (selectCharacter == KEY_CHARACTER_LIST.NONE)
                return;

            // The pick is stored globally, opened in the user data, and the level tables are
            // rebuilt before it is recorded as the recent character.
            GlobalDataManager.GetInstance().Set_CharacterEnum = selectCharacter;

            userData.Progress_AddOpenCharacter(ItemDB.Get_CharacterDB()); // 캐릭터를 오픈 	
            ItemDB.Init_CharacterStatTablePerLevel(); // 캐릭터 레벨 테이블, 등급 테이블 초기화


            ItemDB.Set_RecentlyPlayCharacter(selectCharacter);

            // 캐릭터 등장 사운드
            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.charSelectSound);

            Progress_ChangeScene();
        }

        public void Progress_ChangeScene()
        {
            inputBlock.SetActive(true);
            // Input is blocked first, so no taps land during the 0.1 s delay and the fade. Invoke
            // finds Progress_FadeOut by its name string, so that name must match.
            Invoke("Progress_FadeOut", 0.1f);
        }

        public void Progress_FadeOut()
        {
            // Progress_LoadNextScene is passed by its name string, so that method's name must
            // match it.
            FadeOut(fadeOutDuration, "Progress_LoadNextScene");
        }

        public void Progress_LoadNextScene()
        {
           // Activation was held back in Progress_LoadHomeAsync; allowing it now lets the
           // Single-mode load replace this scene.
           homeAsync.allowSceneActivation = true;
        }

        IEnumerator Progress_LoadHomeAsync()
        {
            homeAsync = SceneManager.LoadSceneAsync(KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_HOME_SCENE), LoadSceneMode.Single);

            homeAsync.allowSceneActivation = false;

            // Unity holds progress at 0.9 while activation is disallowed, so the loop ends once
            // loading finishes and leaves activation to Progress_LoadNextScene.
            while (homeAsync.progress < 0.9f)
                yield return null;
        }

        /// <summary>
        /// The reverse of the switch in Progress_SelectCharacter; NONE and any other value give -1.
        /// </summary>
        public int Get_CharacterIndex(KEY_CHARACTER_LIST character)
        {
            switch (character)
            {
                case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE: return 0;
                case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE: return 1;
                case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO: return 2;
                default: return -1;
            }
        }
        #region EventHandler
        public void Event_SelectCharacter(int index)
        {
            // 캐릭터 선택 팝업이 열려있는 상황이라면 버튼 콜라이더가 비활성화당해야함 입력마저 차단되야한다
            if (exitPopup.activeSelf == false)
            {
                // While the exit popup is open, taps are ignored; otherwise CharacterInfo decides
                // whether the tap counts.
                characterInfos[index].Progress_SelectCharacter();
            }
        }

        public void Button_SelectCharacter(GameObject button)
        {
            // The button's GameObject name must be its index digit, so a button named "2" selects
            // DEVITO; a name that isn't an integer makes int.Parse throw.
            int index = int.Parse(button.name);
            Progress_SelectCharacter(index);
        }

        public void Button_GameStart()
        {
            // The tutorial version is set only while some tutorial is still unfinished.
            if (ItemDB.Check_TutorialFinished_All() == false)
            {
                ItemDB.Set_TutorialVersion((int)ETUTORIAL_VERSION.CHARACTER_CHANGE);
            }

            // Progress_GameStart plays the select sound.
            Progress_GameStart();
        }

        public void Button_ExitPopup()
        {
            // ESC and the exit button do nothing until the select tutorial is finished.
            if (ItemDB.Check_TutorialFinished_CharacterSelect() == false)
                return;

            SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
            if (exitPopup.activeSelf == false)
            {
                // ESC is rebound to cancel while the popup is open, and restored to open it in
                // Button_ExitCancle.
                InputManager.Instance().Init_ESCAction(Button_ExitCancle);
                exitPopup.SetActive(true);
            }
        }
        public void Button_ExitCancle()
        {
            // The guard keeps a second cancel from playing the click sound or rebinding ESC again.
            if (exitPopup.activeSelf == true)
            {
                SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
                InputManager.Instance().Init_ESCAction(Button_ExitPopup);
                exitPopup.SetActive(false);
            }
        }
        public void Button_ApplicationQuitOk()
        {
            // Application.Quit has no effect inside the Unity editor.
            Application.Quit();
        }
        #endregion
    }
}
