/*
 * Loads the play scene chosen by the table manager's play mode on top of this scene, then fades
 * out after the fade-in and show time and makes the loaded scene active. The fade and load steps
 * are called by method names taken from KeyEnum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DownHillMasters;
using UnityEngine.SceneManagement;

public class LoadingScene : BaseScene
{
    private string s_NextSceneName;

    private void Awake()
    {
        if (TableManager.GetInstance().Get_PlayMode() == PLAY_MODE.PLAY_SOLO_MODE)
            s_NextSceneName = KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_SOLO_PLAY_SCENE);
        else
            s_NextSceneName = KeyEnum.GetKeyValue(KEY_SCENE_LIST.KEY_GHOST_PLAY_SCENE);

        StartCoroutine(AsyncNextScene());
    }

    public override void ChangeScene()
    {
        // The delay is fadeInDuration plus showDuration, so 0.5 and 1.5 give a 2 s wait before the
        // fade-out starts.
        base.Invoke(KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_FADE_OUT), fadeInDuration + showDuration);
    }

    private void Update()
    {
    }

    public void FadeOut()
    {
        FadeOut(fadeOutDuration, KeyEnum.GetKeyValue(KEY_METHOD_LIST.KEY_LOAD_NEXT_SCENE));
    }

    public void LoadNextScene()
    {
        var scene = SceneManager.GetSceneByName(s_NextSceneName);
        // If no loaded scene has that name, nothing changes and the name is kept.
        if (scene.IsValid())
        {
            SceneManager.SetActiveScene(scene);
            s_NextSceneName = null;
        }
    }

    private IEnumerator AsyncNextScene()
    {
        AsyncOperation loadOperation = SceneManager.LoadSceneAsync(s_NextSceneName, LoadSceneMode.Additive);
        // The load is Additive with activation allowed, so isDone turns true and ChangeScene runs
        // right after loading.
        loadOperation.allowSceneActivation = true;

        while (!loadOperation.isDone)
            yield return null;

        ChangeScene();
    }
}
