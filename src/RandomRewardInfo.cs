/*
 * One possible random reward item: its index, its acquisition rate and its amount, set by the
 * constructor or overwritten through SetRewardInfo.
 */
using UnityEngine;

public class RandomRewardInfo
{
    // 아이템 인덱스
    public int iRewardItemIdx;
    // 아이템 획득확률 %(나누기)
    public int iGetRate;

    // 아이템 획득량
    public int iGetItemCount;

    public RandomRewardInfo(int rewardItemIdx, float getRate, int getItemCount)
    {
        iRewardItemIdx = rewardItemIdx;
        // The cast truncates toward zero, so a rate of 12.9 is stored as 12.
        iGetRate = (int)getRate;
        iGetItemCount = getItemCount;
    }

    public void SetRewardInfo(int rewardItemIdx, float getRate, int getItemCount)
    {
        iRewardItemIdx = rewardItemIdx;
        iGetRate = (int)getRate;
        iGetItemCount = getItemCount;
    }

}
