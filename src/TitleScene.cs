/*
 * Runs the title screen: it loads saved data, picks the first scene from tutorial progress and the
 * recent character, and preloads that scene with activation held back. The scene is then activated
 * or loaded when the player taps. Start calls Progress_LoadNextScene in the same frame that starts
 * InitGame, so the scene choice is made before InitGame's delayed table and character setup. The
 * ESC key is rebound back and forth between showing and cancelling the exit panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DownHillMasters;
using UnityEngine.SceneManagement;

public class TitleScene : BaseScene
{
    [Header("로딩 부분")]
    [SerializeField]
    private UISlider loadingBar;
    [SerializeField]
    private UILabel loadingLabel;
    AsyncOperation async;

    [Header("게임 종료 패널")]
    public GameObject exitObj;

    bool setting;
    KEY_SCENE_LIST loadScene;
    private void Awake()
    {
        // A default character is set before any saved choice; Init_MobileSetting may replace it.
        GlobalDataManager.GetInstance().Set_CharacterEnum = KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE;
    }

    // Use this for initialization
    void Start()
    {
        ItemDB.Get_Instance();
        //게임 환경 초기 세팅 로드
        ItemDB.Set_Load();

        //데이터 로드
        StartCoroutine(InitGame());

        Progress_LoadNextScene();
    }

    IEnumerator InitGame()
    {
        // Two empty yields run the rest of this setup two frames later, after Start has finished.
        yield return null;

        yield return null;

        TableManager.GetInstance();

        ItemDB.Init_RaceCount();

        ItemDB.Init_CharBasicDataInsert();
    }

    public void Progress_LoadNextScene()
    {
        // setting becomes true inside Init_MobileSetting, so the setup and the preload run only
        // once even if this is called again.
        if (setting == false)
        {
            //해상도 고정
            Screen.SetResolution(Screen.width, Screen.height, false);

            UserData userData = ItemDB.Get_UserData();

            userData.Refresh_Sound();
            userData.Refresh_Quality();

            Init_MobileSetting();
            Init_ESCKey();

            Progress_PreLoadScene(loadScene);
        }
    }

    void Init_MobileSetting()
    {
        setting = true;
        // With every tutorial done and a recent character, home is chosen; with no recent
        // character the bar is hidden and loadScene keeps its value, which Progress_LoadScene
        // treats as the select scene unless it is home or tutorial.
        if (ItemDB.Check_TutorialFinished_All() == true)
        {
            if (ItemDB.Check_HaveRecentlyPlayCharacter() == true)
            {
                GlobalDataManager.GetInstance().Set_CharacterEnum = ItemDB.Get_CharacterEnum();

                ItemDB.Init_CharacterStatTablePerLevel();

                loadScene = KEY_SCENE_LIST.KEY_HOME_SCENE;
            }
            else
            {
                loadingBar.gameObject.SetActive(false);
            }
        }
        else if (ItemDB.Check_TutorialFinished_All() == false)
        {
            loadingBar.gameObject.SetActive(true);

            loadingBar.value = 0;

            loadScene = KEY_SCENE_LIST.KEY_TUTORIAL_SCENE;
        }
    }

    void Init_ESCKey()
    {
        InputManager.Instance().Init_ESCAction(Progress_ShowExitGame);
    }

    public override void ChangeScene()
    {
        // Invoke calls the method named by the fade-out key once the fade-in and show durations
        // have passed.
        Invoke(KeyEnum.GetKeyValue<KEY_METHOD_LIST>(KEY_METHOD_LIST.KEY_FADE_OUT), fadeInDuration + showDuration);
    }

    public void FadeOut()
    {
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue<KEY_METHOD_LIST>(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    public void Button_LoadNextScene()
    {
        // Loading stops at 0.9 while activation is held, so this accepts the tap only after the
        // preload is complete.
        if (async.progress >= 0.9f)
        {
            Init_MobileSceneLoad();
        }
    }

    void Init_MobileSceneLoad()
    {
        // If the race tutorial is unfinished, the preloaded scene activates and the Tutorial scene
        // is loaded on top of it.
        if (ItemDB.Check_TutorialFinished_Race() == false)
        {
            async.allowSceneActivation = true;
            SceneManager.LoadScene("Tutorial", LoadSceneMode.Additive);
            return;
        }
        if (loadScene == KEY_SCENE_LIST.KEY_HOME_SCENE)
        {
            // A player with a recent character goes to the preloaded home: it activates and replaces this scene.
            async.allowSceneActivation = true;
            return;
        }
        // Any other case loads the select scene directly by name.
        SceneManager.LoadScene(KeyEnum.GetKeyValue<KEY_SCENE_LIST>(KEY_SCENE_LIST.KEY_SELECT_SCENE));
    }

    public void Progress_ShowExitGame()
    {
        if (exitObj.activeSelf == false)
        {
            // ESC now cancels the panel, and Button_GameExitCancle rebinds it to reopen the panel,
            // so ESC toggles it.
            InputManager.Instance().Init_ESCAction(Button_GameExitCancle);
            exitObj.SetActive(true);
        }
    }

    void Progress_PreLoadScene(KEY_SCENE_LIST scene)
    {
        StartCoroutine(Progress_LoadScene(scene));
    }

    IEnumerator Progress_LoadScene(KEY_SCENE_LIST scene)
    {
        if (scene == KEY_SCENE_LIST.KEY_TUTORIAL_SCENE)
        {
            async = SceneManager.LoadSceneAsync("Santorini", LoadSceneMode.Single);
        }
        else if (scene == KEY_SCENE_LIST.KEY_HOME_SCENE)
        {
            async = SceneManager.LoadSceneAsync(KeyEnum.GetKeyValue<KEY_SCENE_LIST>(scene), LoadSceneMode.Single);
        }
        else
        {
            async = SceneManager.LoadSceneAsync(KeyEnum.GetKeyValue<KEY_SCENE_LIST>(KEY_SCENE_LIST.KEY_SELECT_SCENE), LoadSceneMode.Single);
        }
        // Held activation keeps progress below 1, so the scene waits for Button_LoadNextScene.
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            loadingBar.value = async.progress;
            // For example, progress 0.45 is shown as (45.0 %).
            loadingLabel.text = string.Format("LOADING GAME RESOURCES({0:0.0} %)", loadingBar.value * 100);
            yield return null;
        }
        loadingBar.value = 1;
        loadingLabel.text = TableManager.GetInstance().Get_LocalizationText(60002385);
        loadingLabel.GetComponent<TweenAlpha>().PlayForward();
    }

    #region exit game

    public void Button_GameExit()
    {
        Application.Quit();
    }

    public void Button_GameExitCancle()
    {
        if (exitObj.activeSelf == true)
        {
            InputManager.Instance().Init_ESCAction(Progress_ShowExitGame);
            exitObj.SetActive(false);
        }
    }

    #endregion
}
