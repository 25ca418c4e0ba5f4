/*
 * Opens a random box: Init_RandBox shows the popup and remembers which box was picked,
 * Progress_ShowRewardPopup grants that box's items and shows the reward panel, and
 * Progress_InitItem adds one entry per reward to the grid. Every created entry is kept in
 * rewardNodes so that Button_ClosePopup can destroy them all before hiding, which leaves the next
 * opening with an empty grid.
 */
using System.Collections.Generic;
using UnityEngine;
using Tutorial;

public class RandomBoxPopup : MonoBehaviour
{
    [Header("박스 애니메이션")]
    [SerializeField]
    [Header("박스 관련")]
    private Animator myAnimator = null;

    [Header("박스 메쉬")]
    [SerializeField]
    private SkinnedMeshRenderer meshRender = null;

    [SerializeField]
    private UISprite randBoxSprite = null;

    [SerializeField]
    private GameObject textObj = null;

    [Header("보상 팝업 관련")]
    [SerializeField]
    private GameObject rewardPopup = null;
    [SerializeField]
    private UIGrid rewardGrid = null;

    [Header("보상 아이템 프리펩")]
    [SerializeField]
    private GameObject rewardItemPrefab = null;

    /// <summary>
    /// Set by Init_RandBox and read when the reward is granted, so Init_RandBox must run first.
    /// </summary>
    private RandomBox selectRandBox = null;

    [Header("튜토리얼용 확인 화살표")]
    [SerializeField]
    private GameObject tutorialOKArrow = null;

    [Header("튜토리얼용 확인 화살표")]
    [SerializeField]
    private TutorialHomeManager homeTutorialManager = null;

    private List<GameObject> rewardNodes = new List<GameObject>();

    private void Update()
    {
        bool isOpen = myAnimator.GetBool("BoxOpen");

        if (!isOpen && !rewardPopup.activeSelf && Input.anyKeyDown)
        {
        }
    }

    public void Init_RandBox(RandomBox boxInfo, Material boxMaterial)
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);

        gameObject.SetActive(true);
        meshRender.material = boxMaterial;

        selectRandBox = boxInfo;

        randBoxSprite.spriteName = TableManager.Get_BoxSprite(boxInfo.Get_BoxID());

        textObj.SetActive(true);
    }

    public void Progress_ShowRewardPopup()
    {
        // Returns early while the reward panel is open, so each opening grants its items only
        // once.
        if (rewardPopup.gameObject.activeSelf) { return; }
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        
        CharacterDB charDB = ItemDB.Get_CharacterDB();
        charDB.Progress_ObtainItemFromRandomBox(selectRandBox);

        // Rewinding the tween before playing it restarts the scale-in animation on every opening.
        rewardPopup.GetComponent<TweenScale>().ResetToBeginning();
        rewardPopup.GetComponent<TweenScale>().PlayForward();

        rewardPopup.gameObject.SetActive(true);
        textObj.SetActive(false);

        tutorialOKArrow.SetActive(!ItemDB.Check_TutorialFinished_All());
    }

    public void Button_ClosePopup()
    {
        SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
        for (int k = 0; k < rewardNodes.Count; k++)
        {
            Destroy(rewardNodes[k].gameObject);
        }

        rewardNodes.Clear();
        rewardPopup.SetActive(false);
        gameObject.SetActive(false);

        // 튜토리얼 처리
        if (!ItemDB.Check_TutorialFinished_All())
        {
            homeTutorialManager.Refresh_HomeTutorial();
        }
    }

    /// <summary>
    /// The type selects how the entry is filled: 42999999 is equipment, 10700100 is an enchant and
    /// 10900100 is a consumable; any other value leaves the new entry without item info, but it is
    /// still placed and tracked.
    /// </summary>
    public void Progress_InitItem(int type, int itemKey, int itemAmount)
    {
        GameObject newNode = Instantiate(rewardItemPrefab,
                                            rewardGrid.transform);

        RandomItem.RandomRewardItem item =
            newNode.GetComponent<RandomItem.RandomRewardItem>();

        switch (type)
        {
            case 42999999:
                item.Init_EquipItemInfo(itemKey, itemAmount);
                break;
                

            case 10700100:
                item.Init_EnchantItemInfo(itemKey, itemAmount);
                break;

            case 10900100:
                item.Init_ConsumItemInfo(itemKey, itemAmount);
                break;
        }

        // Re-lays out the grid after each addition so that the new entry takes its slot.
        rewardGrid.Reposition();
        rewardNodes.Add(newNode);
    }
}
