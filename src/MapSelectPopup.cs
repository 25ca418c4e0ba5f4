using UnityEngine;

/// <summary>
/// Stage page of the race-ready popup (PvE, 10 chapters of 5 stages). Chapter c races on the map
/// "World_c". Each stage button shows its lock and its best stars (ChapterManager); a locked stage
/// can be neither selected nor started. It opens on stage 0 of chapter 0, or on the stage after the
/// last one when the player chose "next stage". The page also leads to the Grand Prix and free ride
/// pages of the same popup.
/// </summary>
public class MapSelectPopup : MonoBehaviour
{
    private const int ChapterCount = 10;

    [SerializeField] private MapSelectButton[] stageButtons;
    [SerializeField] private UILabel stageLabel;

    private int chapterIndex;
    private int stageIndex;

    /// <summary>
    /// bt is the street race button that opened the popup (null when there is none); the page does
    /// not need it.
    /// </summary>
    public void Init_MapSelectPopup(HomeMenuBT bt)
    {
        GlobalDataManager gdm = GlobalDataManager.GetInstance();
        chapterIndex = gdm.goNextStage ? gdm.nextChapter : 0;
        stageIndex = gdm.goNextStage ? gdm.nextStage : 0;
        gameObject.SetActive(true);
        Refresh_Stages();
    }

    /// <summary>
    /// Shows the chapter's stage buttons (lock and stars), the selected stage and its label.
    /// </summary>
    private void Refresh_Stages()
    {
        ChapterManager chapters = ItemDB.Get_CharacterDB().Get_ChapterManager();
        for (int i = 0; i < stageButtons.Length; i++)
        {
            stageButtons[i].Set_StageButtonState(chapters.Check_StageOpen(chapterIndex, i), chapters.Get_StageStar(chapterIndex, i));
            stageButtons[i].Set_Toggle(i == stageIndex);
        }
        stageLabel.text = string.Format("{0}-{1}", chapterIndex + 1, stageIndex + 1);
    }

    /// <summary>
    /// A stage button: selects that stage of the chapter, if it is open.
    /// </summary>
    public void Button_SelectStage(MapSelectButton bt)
    {
        int index = System.Array.IndexOf(stageButtons, bt);
        if (index < 0 || !ItemDB.Get_CharacterDB().Get_ChapterManager().Check_StageOpen(chapterIndex, index))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        stageIndex = index;
        Refresh_Stages();
    }

    /// <summary>
    /// The chapter arrows: the next or previous chapter, on its first stage.
    /// </summary>
    public void Button_NextChapter()
    {
        Progress_MoveChapter(1);
    }

    public void Button_PrevChapter()
    {
        Progress_MoveChapter(-1);
    }

    private void Progress_MoveChapter(int step)
    {
        int chapter = Mathf.Clamp(chapterIndex + step, 0, ChapterCount - 1);
        if (chapter == chapterIndex)
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        chapterIndex = chapter;
        stageIndex = 0;
        Refresh_Stages();
    }

    /// <summary>
    /// Start button: an open stage only. Records the chapter and stage for the race, sets the map,
    /// and leaves through the street car. The map is set before the scene choice so the home scene
    /// keeps it.
    /// </summary>
    public void Button_Start()
    {
        if (!ItemDB.Get_CharacterDB().Get_ChapterManager().Check_StageOpen(chapterIndex, stageIndex))
        {
            return;
        }
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        GameStruct.Instance.chapterIndex = chapterIndex;
        GameStruct.Instance.stageIndex = stageIndex;
        HomeScene.Instance.SetNexRaceMap = string.Format("World_{0}", chapterIndex);
        HomeScene.Instance.Progress_StartRaceLoadingScene();
    }

    /// <summary>
    /// The Grand Prix and free ride buttons: this page closes and that page of the popup opens.
    /// </summary>
    public void Button_WorldGrandPrix()
    {
        gameObject.SetActive(false);
        HomeScene.Instance.Progress_ShowGrandPrixPopup();
    }

    public void Button_FreeMode()
    {
        gameObject.SetActive(false);
        HomeScene.Instance.Progress_PopupJustRace();
    }

    public void Button_Close()
    {
        HomeScene.Instance.ScreenLock = false;
        gameObject.SetActive(false);
    }
}
