using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NowLoadingScene : BaseScene
{
    [SerializeField] UISlider loadingBar;

    [Header("팁 텍스쳐")]
    [SerializeField] UITexture loadingTextrue;

    [Header("팁 오브젝트")]
    [SerializeField] GameObject tipObject;

    [Header("로딩 씬에서 나올 툴팁 텍스쳐")]
    [SerializeField] Texture[] loadingTextuers;

    NextSceneInfo nextSceneInfo;        // 다음에 바뀔 씬의 정보를 알고 있는 컴포넌트

    void Awake()
    {
        loadingBar.value = 0f;
    }

    // Use this for initialization
    void Start ()
    {
        //팁배경tip_bg 또는 툴팁배경loading_1~8을 랜덤으로 표시
        int index = UnityEngine.Random.Range(0,3);
        // Range(0,3) on ints excludes 3, so index is 0, 1 or 2. A value of 2 shows the tip object,
        // and 0 or 1 picks loadingTextuers[0] or [1], so that array needs at least two entries.
        if(index ==2)
        {
            loadingTextrue.gameObject.SetActive(false);
            tipObject.SetActive(true);
        }
        else
        {
            loadingTextrue.gameObject.SetActive(true);
            tipObject.SetActive(false);
            loadingTextrue.mainTexture = loadingTextuers[index];
            loadingTextrue.MakePixelPerfect();
        }


        nextSceneInfo = FindObjectOfType<NextSceneInfo>();      //씬 전환을 위한 준비
        
        // One player is registered before either load coroutine starts.
        GameStruct.Instance.wantedPlayerCount = 1;
        GameStruct.Instance.AddStartPlayer(PlayerNum.Player_Num1, 0);

        if (nextSceneInfo == null) //디버그 용 잠시 홈씬 만들어주기전
        {
            StartCoroutine(Progress_LoadHome());
        }
        else //홈씬으로 가는 걸로 보이게
        {
            //다음 씬에 대한 판단을 하여 값 할당
            if (nextSceneInfo.Check_NextScene(NextSceneInfo.NextScene.NextScene_PVE4Play))
                GameStruct.Instance.mode = RIDING_GAME_MODE.PVE_4PLAYER;
            else if (nextSceneInfo.Check_NextScene(NextSceneInfo.NextScene.NextScene_WorldGrandPrix))
                GameStruct.Instance.mode = RIDING_GAME_MODE.WORLD_GRAND_PRIX;
            else if (nextSceneInfo.Check_NextScene(NextSceneInfo.NextScene.NextScene_FreeMode))
                GameStruct.Instance.mode = RIDING_GAME_MODE.FREE_MODE;

            // The mode has to be read from nextSceneInfo before the object named NextSceneInfo is
            // destroyed below.
            StartCoroutine(Progress_LoadSantorini());
            Destroy(GameObject.Find("NextSceneInfo"));      //같은 NextSceneInfo도 있기 때문에 이름을 찾음
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.value >= 1)
            return;
    }

    public override void ChangeScene()
    {
        base.Invoke(KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_FADE_OUT), fadeInDuration + showDuration);
    }

    public void FadeOut()
    {
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    // 로딩씬 test를 위한 load home
    // 있어야 하는데 아직 없는 씬 로드하기위해서 만들어준 임시 코루틴
    IEnumerator Progress_LoadHome()
    {
        // This waits one second of scaled time before the load starts.
        yield return new WaitForSeconds(1.0f);

        AsyncOperation homeLoad = SceneManager.LoadSceneAsync("HomeScene", LoadSceneMode.Single);

        homeLoad.allowSceneActivation = false;

        // While allowSceneActivation is false, Unity holds progress at 0.9. So the loop exits
        // there and the bar is filled to 1 by hand.
        while (homeLoad.progress < 0.9f)
        {
            loadingBar.value = homeLoad.progress;
            yield return null;
        }

        loadingBar.value = 1.0f;
        homeLoad.allowSceneActivation = true;
    }

    // load santorini
    IEnumerator Progress_LoadSantorini()
    {
        yield return new WaitForSeconds(1.0f);

        // In Single mode, activation unloads every loaded scene, including this one.
        AsyncOperation santoriniLoad = SceneManager.LoadSceneAsync("Santorini", LoadSceneMode.Single);

        santoriniLoad.allowSceneActivation = false;

        while (santoriniLoad.progress < 0.9f)
        {
            loadingBar.value = santoriniLoad.progress;
            yield return null;
        }

        // Progress never goes past 0.9 while activation is off, so the bar is set to full here.
        loadingBar.value = 1.0f;
        santoriniLoad.allowSceneActivation = true;

        // load next scene after loading santorini
        SceneManager.LoadScene(nextSceneInfo.GetNextSceneName(), LoadSceneMode.Additive);
    }
}
