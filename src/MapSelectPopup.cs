using UnityEngine;

/// <summary>
/// Stage page of the race-ready popup (PvE, 10 chapters of 5 stages). Chapter c races on the map
/// "World_c". It opens on stage 0 of chapter 0, or on the stage after the last one when the player
/// chose "next stage".
/// </summary>
public class MapSelectPopup : MonoBehaviour
{
    [SerializeField] private MapSelectButton[] stageButtons;

    private HomeMenuBT raceButton;
    private int chapterIndex;
    private int stageIndex;

    /// <summary>
    /// bt is the street race button that opened the popup (null when there is none).
    /// </summary>
    public void Init_MapSelectPopup(HomeMenuBT bt)
    {
        raceButton = bt;
        GlobalDataManager gdm = GlobalDataManager.GetInstance();
        chapterIndex = gdm.goNextStage ? gdm.nextChapter : 0;
        stageIndex = gdm.goNextStage ? gdm.nextStage : 0;
        gameObject.SetActive(true);
        for (int i = 0; i < stageButtons.Length; i++)
        {
            stageButtons[i].Set_Toggle(i == stageIndex);
        }
    }

    /// <summary>
    /// Start button: records the chapter and stage for the race, sets the map, and leaves through
    /// the street car. The map is set before the scene choice so the home scene keeps it.
    /// </summary>
    public void Button_Start()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        GameStruct.Instance.chapterIndex = chapterIndex;
        GameStruct.Instance.stageIndex = stageIndex;
        HomeScene.Instance.SetNexRaceMap = string.Format("World_{0}", chapterIndex);
        HomeScene.Instance.Progress_StartRaceLoadingScene();
    }

    public void Button_Close()
    {
        HomeScene.Instance.ScreenLock = false;
        gameObject.SetActive(false);
    }
}
