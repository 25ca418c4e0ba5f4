/*
 * Reward row for one tier: experience and gold for a win, a draw and a loss, an item count, and
 * random reward items keyed by an int. The constructor zeroes the counts and logs a line.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomReward
{
    // 티어
    public int iLevel;
    // 경험치량
    public int iWinExpVal;
    public int iDrawExpVal;
    public int iLoseExpVal;
    // 가격
    public int iWinGoldVal;
    public int iDrawGoldlVal;
    public int iLoseGoldVal;
    // 아이템 개수
    public int itemCount;
    public Dictionary<int, RandomRewardInfo> dicRandomRewardItemInfo = new Dictionary<int, RandomRewardInfo>();

    public RandomReward()
    {
        // -0 is the int 0, so each field starts at zero.
        iLevel = -0;
        iWinExpVal = -0;
        iDrawExpVal = -0;
        iLoseExpVal = -0;
        iWinGoldVal = -0;
        iDrawGoldlVal = -0;
        iLoseGoldVal = -0;
        itemCount = -0;

        Debug.Log("Reward Init");

    }
}
