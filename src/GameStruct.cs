/*
 * Holds the race setup (wanted player count, mode, chapter, stage and world indexes, starting
 * players) in one object reached through Instance. The getter returns the cached object, else one
 * found in the scene, else a copy of the Prefabs/GameStruct resource kept across scene loads.
 * Awake makes the waking copy the instance and gives it an empty start-player dictionary, so
 * AddStartPlayer works only after Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameStruct : MonoBehaviour
{

    private static GameStruct instance = null;

    public int wantedPlayerCount;
    public RIDING_GAME_MODE mode;
    public int stageIndex;
    public int chapterIndex;

    public int woldIndex;

    //ReSharper disable once CollectionNeverQueried.Global
    public Dictionary<PlayerNum, int> startPlayerInfo;

    #region Getter&Setter
    //ReSharper disable once ConvertToAutoProperty
    public static GameStruct Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<GameStruct>();

                if (instance == null) {
                    // Instantiating runs the copy's Awake, which already sets instance and creates
                    // startPlayerInfo before the assignment below.
                    var structObject = Instantiate(Resources.Load("Prefabs/GameStruct") as GameObject);
                    structObject.name = "DownHillInfoStruct";
                    instance = structObject.GetComponent<GameStruct>();
                    DontDestroyOnLoad(structObject);
                }
            }
            return instance;
        }
        set { instance = value; }
    }


    #endregion

    #region PublicMethod

    private void Awake() {
        instance = this;

        startPlayerInfo = new Dictionary<PlayerNum, int>();


    }

    public void AddStartPlayer(PlayerNum num, int index) {
        // A player number already present keeps its first index; later calls for it are ignored.
        if (!startPlayerInfo.ContainsKey(num))
            startPlayerInfo.Add(num, index);
    }

    public int Get_StageLevel() {
        // Turns the zero-based chapter and stage into a one-based level at five stages per
        // chapter, e.g. chapter 2, stage 3 gives 2*5 + 4 = 14.
        return (chapterIndex * 5) + (stageIndex + 1);
    }

    public int Get_ChapterIndex() {
        return chapterIndex;
    }

    public void Set_StageIndex(int index) {
        stageIndex = index;
    }

    public bool Check_GameMode(RIDING_GAME_MODE tMode) {
        return mode == tMode;
    }

    #endregion
}
