/*
 * Shows the level-up popup with the new level and the trick points it grants, and advances the
 * tutorial while the tutorial is unfinished.
 */
using UnityEngine;

public class LevelUpPopup : MonoBehaviour
{
    [SerializeField]
    private UILabel levelLabel = null;

    [SerializeField]
    private UILabel skillPoint = null;

    [SerializeField]
    private GameObject tutoArrowObj = null;

    public void Init_LevelUpInfo(int level)
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.popup_LevelUp);
     gameObject.SetActive(true);
        levelLabel.text = level.ToString();

        // The points come from the level-up table row for the new level; for example, a row with
        // iGetTrickPoint 3 shows "+ 3".
        skillPoint.text = string.Format(
            "+ {0}",
            TableManager.GetInstance().Get_LevelUpInfoData(level).iGetTrickPoint);

        if (!ItemDB.Check_TutorialFinished_All())
        {
            ItemDB.Set_TutorialVersion(6);
        }

        tutoArrowObj.SetActive(!ItemDB.Check_TutorialFinished_All());
    }

    private void Progress_PopupDisable()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the popup first, then calls HomeScene's Progress_ButtonByLevel when a HomeScene
    /// exists.
    /// </summary>
    public void Button_Close()
    {
        Progress_PopupDisable();

        if (HomeScene.Instance != null)
        {
            HomeScene.Instance.Progress_ButtonByLevel();
        }
    }
}
