/*
 * Holds the type of the next scene and the scene name to load. The one-argument SetNextScene works
 * the name out from the type, while the two-argument overload stores the given key as the name.
 */
using UnityEngine;

public class NextSceneInfo : MonoBehaviour
{
    public enum NextScene {
        NextScene_PVE4Play = 0,
        NextScene_FreeMode,
        NextScene_WorldGrandPrix,
        NextScene_Tutorial,
        SCENE_HOME
    }

    [SerializeField]
    private NextScene nextSceneType;
    [SerializeField]
    private string nextSceneName;
    [SerializeField]
    private string nextMapName;

    //---------------설정----------------------

    public void SetNextScene(NextScene scene)
    {
        nextSceneType = scene;

        // For PVE4Play and SCENE_HOME the name isn't touched. It keeps the value from an earlier
        // call or from the inspector.
        if (Check_NextScene(NextScene.NextScene_PVE4Play)) {
        } else if (Check_NextScene(NextScene.NextScene_WorldGrandPrix)) {
            // The world map name is read when this runs. Get_WorldMapName reads it again at call
            // time.
            nextSceneName = GlobalDataManager.Get_WorldMap();
        } else if (Check_NextScene(NextScene.NextScene_FreeMode)) {
            nextSceneName = "World_10";
        } else if (Check_NextScene(NextScene.NextScene_Tutorial)) {
            nextSceneName = "Tutorial";
        }
    }

    public void SetNextScene(NextScene scene, string mapKey)
    {
        nextSceneType = scene;
        Debug.Log(mapKey);
        nextSceneName = mapKey;
    }

    // 다음 씬 체크
    public bool Check_NextScene(NextScene type)
    {
        return nextSceneType.Equals(type);
    }

    public NextScene GetNextScene()
    {
        return nextSceneType;
    }

    public string GetNextSceneName()
    {
        return nextSceneName;
    }

    public string Get_WorldMapName()
    {
        return GlobalDataManager.Get_WorldMap();
    }
}
