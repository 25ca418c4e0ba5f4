using UnityEngine;

/// <summary>
/// One reward entry: an item index with its count, as a plain serialized row.
/// </summary>
[System.Serializable]
public class RewardInfo
{
    // 아이템 인덱스
    public int iRewardIdx;
    // 아이템 개수
    public int iRewardVal;


}
