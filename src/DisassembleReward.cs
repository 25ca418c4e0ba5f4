using UnityEngine;

/// <summary>
/// 분해 아이템 UI에서 사용되는 스크립트
/// 돌려받는 아이템의 이미지와 수량 라벨을 설정한다.
/// </summary>
public class DisassembleReward : MonoBehaviour
{
    private int rewardItemKey;

    [SerializeField]
    private UISprite rewardItemSprite;

    [SerializeField]
    private UILabel rewardItemCount;

    /// <summary>
    /// 보상 아이템의 종류를 설정(이미지)하고 수량을 표시
    /// </summary>
    public void Init_RewardItem(int key, int amount)
    {
        rewardItemKey = key;
        // Reward keys are read as ITEM_MATERIAL values to look up the sprite.
        rewardItemSprite.spriteName = TableManager.Get_MaterialSpriteName((ITEM_MATERIAL)rewardItemKey);

        // Shows X0 first and then the given amount. Progress_UpdateItem can later change the count
        // on its own.
        Progress_UpdateItem(0);
        Progress_UpdateItem(amount);
    }

    /// <summary>
    /// 아이템의 수량 갱신
    /// </summary>
    public void Progress_UpdateItem(int amount)
    {
        rewardItemCount.text = string.Format("X{0}", amount);
    }
}
