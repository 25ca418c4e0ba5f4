/*
 * Shows the popup for the box won after a race. Active_Panel stores whether the box can really be
 * obtained and restarts the box sprite's fade. It then sets the sprite and count text, turns on
 * the button set for the mode and activates the popup. TweenEvent_ShowInfo is called afterwards
 * and reads the stored flag to show the cannot-obtain panel and start the removal fade. It also
 * sets the button block panels depending on whether every tutorial is finished.
 */
using UnityEngine;

/// <summary>
/// 레이스 승리 후 팝업 연출.
/// </summary>
public class RandomBoxResultUI : MonoBehaviour
{
    [SerializeField]
    [Header("박스 이미지")]
    private UISprite boxSprite = null;
    [SerializeField]
    [Header("현재 얻은 박스의 숫자")]
    private UILabel boxCount = null;
    [SerializeField]
    [Header("박스 획득 불가능 패널")]
    private GameObject cantObtainBoxPanel = null;
    [SerializeField]
    [Header("박스 제거 알파")]
    private TweenAlpha boxRemoveAlpha = null;
    [SerializeField]
    [Header("게임 모드에 따라 버튼 활성화")]
    private GameObject normalButtons = null;
    [SerializeField]
    private GameObject worldButtons = null;
    [SerializeField]
    [Header("버튼 가림막 패널들")]
    private GameObject[] blockPanels = null;

    [Header("튜토리얼 화살표 Obj")]
    [SerializeField]
    private GameObject tutoArrowObj = null;


    /// <summary>
    /// Set by Active_Panel and read later by TweenEvent_ShowInfo, so Active_Panel must run first.
    /// </summary>
    private bool boxObtain;

    /// <summary>
    /// 풀링 오브젝트에서는 Awake 사용금지. 활성화시키는 방식으로 해야됨.
    /// </summary>
    public void Active_Panel(int boxUID, bool canObtainBox)
    {
        boxObtain = canObtainBox;

        Refresh_BoxSprite(boxUID);

        // Only PVE_4PLAYER and WORLD_GRAND_PRIX switch on a button set. Other modes turn on
        // neither, and the set that is not chosen is never switched off here.
        switch (DownHillRider.Instance.Get_GameMode())
        {
            case RIDING_GAME_MODE.PVE_4PLAYER:
                {
                    normalButtons.SetActive( true );
                    break;
                }
            case RIDING_GAME_MODE.WORLD_GRAND_PRIX:
                {
                    worldButtons.SetActive(true);
                    break;
                }
        }

        gameObject.SetActive(true);
    }


    private void Refresh_BoxSprite(int boxUID)
    {
        // Restarts the box's alpha tween so a reused popup plays it from the start; the box sprite
        // must carry a TweenAlpha.
        boxSprite.GetComponent<TweenAlpha>().ResetToBeginning();

        boxSprite.spriteName = TableManager.Get_BoxSprite(boxUID);

        CharacterDB characterDB = ItemDB.Get_CharacterDB();
        // Produces text such as "label : 3 / 5", using the localized label, the character's
        // current box amount and a fixed 5.
        boxCount.text = string.Format("{0} : {1} / 5", TableManager.GetInstance().Get_LocalizationText( 60002372 ), characterDB.Get_RandomBoxAmount());
    }

    public void TweenEvent_ShowInfo()
    {
        // The cannot-obtain panel shows only when the box can't be obtained, and in that case the
        // box fade-out tween is also started.
        cantObtainBoxPanel.SetActive(!boxObtain);

        if (boxObtain == false)
        {
            boxRemoveAlpha.enabled = true;
        }

        //  튜토리얼이면 모든 패널을 비활성화 시킴.
        if (ItemDB.Check_TutorialFinished_All() == false)
        {
            for (int i = 0; i < blockPanels.Length; i++)
            {
                // During the tutorial every block panel is active except the one at index 2, which
                // leaves that one button usable, and the arrow points to it. With fewer than three
                // panels, all of them stay active.
                blockPanels[i].SetActive(i != 2);
            }

            tutoArrowObj.SetActive( true );
        }
        else
        {
            for (int i = 0; i < blockPanels.Length; i++)
            {
                blockPanels[i].gameObject.SetActive(false);
            }
        }
    }
}
