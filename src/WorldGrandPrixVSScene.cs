/*
 * Runs the versus screen before a World Grand Prix race. Start sets up a one-player World Grand
 * Prix game, dresses the boss model chosen by the enemy index, shows the preview model matching
 * the player's body, dresses the player model and fills both name labels. After three seconds it
 * loads the Santorini scene in the background and adds the world map named by NextSceneInfo. The
 * fade-out and next-scene steps are reached through Invoke by method name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldGrandPrixVSScene : BaseScene
{

    [Header("이름 라벨")]
    [SerializeField]
    UILabel bossLabel;
    [SerializeField]
    UILabel playerLabel;

    NextSceneInfo nextSceneInfo;

    [Header("모델 데이터")]
    [SerializeField]
    LoadingAssembly aiModel;
    [SerializeField]
    LoadingAssembly oldManModel;
    public LoadingAssembly playerModel;
    public LoadingAssembly steveModel;
    public LoadingAssembly marieModel;
    public LoadingAssembly devitoModel;

    AsyncOperation map1 = null;

    private void Start()
    {
        // If the component is missing, Start stops before any game or model setup.
        nextSceneInfo = GameObject.Find("NextSceneInfo").GetComponent<NextSceneInfo>();
        if (nextSceneInfo == null)
        {
            return;
        }
        GameStruct.Instance.wantedPlayerCount = 1;
        GameStruct.Instance.AddStartPlayer(PlayerNum.Player_Num1, 0);
        GameStruct.Instance.mode = RIDING_GAME_MODE.WORLD_GRAND_PRIX;

        int ai = GlobalDataManager.GetInstance().iEnemyCharIdx;

        // The Old Time Rider uses its own model; every other enemy index uses the shared AI model,
        // and the unused one is hidden.
        if (ai != (int)KEY_CHARACTER_LIST.KEY_CHARACTER_BOSS_OLD_TIME_RIDER)
        {
            aiModel.gameObject.SetActive(true);
            oldManModel.gameObject.SetActive(false);
            aiModel.Set_BossKey(ai);
            aiModel.Init_Character();
        }
        else
        {
            aiModel.gameObject.SetActive(false);
            oldManModel.gameObject.SetActive(true);
            oldManModel.Set_BossKey(ai);
            oldManModel.Init_Character();
            // Set after Init_Character has assigned the runtime controller, which holds this
            // parameter.
            oldManModel.GetComponent<Animator>().SetBool("1", true);
        }
       

        bossLabel.TextKey = GlobalDataManager.Get_BossNameKey(ai);
        CharacterDB cDb = ItemDB.Get_CharacterDB();

        // A body outside the three cases shows no preview model; playerModel is dressed in every
        // case.
        switch ((KEY_CHARACTER_LIST)cDb.bodyID)
        {
            case KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE:
                steveModel.gameObject.SetActive(true);
                steveModel.Init_Character();
                break;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                marieModel.gameObject.SetActive(true);
                marieModel.Init_Character();
                break;
            case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                devitoModel.gameObject.SetActive(true);
                devitoModel.Init_Character();
                break;
        }

        playerModel.Init_Character();
        playerLabel.TextKey = GlobalDataManager.Get_CharacterNameKey();

        // Invoke calls by name, so renaming PreLoadNextScene would break this delay.
        Invoke("PreLoadNextScene", 3.0f);
    }

    public override void ChangeScene()
    {
        // The string from KeyEnum has to name a method on this component, such as FadeOut.
        Invoke(KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_FADE_OUT), fadeInDuration + showDuration);
    }

    public void FadeOut()
    {
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    public void PreLoadNextScene()
    {
        StartCoroutine(Progress_LoadSantorini());
    }

    IEnumerator Progress_LoadSantorini()
    {
        map1 = SceneManager.LoadSceneAsync("Santorini", LoadSceneMode.Single);
        map1.allowSceneActivation = false;

        // With activation held back, the load stops at 0.9, so this loop waits until Santorini is
        // ready but not yet active.
        while (map1.progress < 0.9f)
        {
            yield return null;
        }

        // The world map loads additively while Santorini is still held; activation follows on the
        // next line.
        SceneManager.LoadScene(nextSceneInfo.Get_WorldMapName(), LoadSceneMode.Additive);

        map1.allowSceneActivation = true;
    }

    IEnumerator LoadNewScene()
    {
        AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("World_0");
        async.allowSceneActivation = false;

        // Same hold-at-0.9 wait as above, for "World_0" loaded in single mode.
        while (async.progress < 0.9f)
        {
            yield return null;
        }

        async.allowSceneActivation = true;
    }
}
