/*
 * Holds one serializable boss entry and maps its boss ID, expected between 29000001 and 29000028,
 * to a map index, a league and a trophy badge icon name. The badge name combines Get_League with
 * the ID's remainder modulo 3.
 */
using System;
using UnityEngine;

[Serializable]
public class WorldGrandPrixBossData
{
	public int iBossID;
	public int iBossNameID;
	public int iBossLv;
    public int iBossCommentID;
    public int iBossLvCap;

	public int iChallengeCost;
	public int iChallengeCostVal;
	public RewardInfo clearReward;
	public RewardInfo repeatReward;

    /// <summary>
    /// Returns one of ten map indices; IDs that differ by 9 share a map, e.g. 29000028, 29000019
    /// and 29000010 all give 0, while 29000001 alone gives 9 and unknown IDs give 0.
    /// </summary>
    public int Get_MapIndex()
	{
		switch (iBossID)
		{
			case 29000028:
			case 29000019:
			case 29000010:
				return 0;
			case 29000027:
			case 29000018:
            case 29000009:
				return 1;
			case 29000026:
			case 29000017:
            case 29000008:
				return 2;
			case 29000025:
			case 29000016:
            case 29000007:
				return 3;
			case 29000024:
			case 29000015:
            case 29000006:
				return 4;
			case 29000023:
			case 29000014:
            case 29000005:
				return 5;
			case 29000022:
			case 29000013:
            case 29000004:
				return 6;
			case 29000021:
			case 29000012:
            case 29000003:
				return 7;
			case 29000020:
			case 29000011:
			case 29000002:
				return 8;
			case 29000001:
				return 9;
			default:
				return 0;
		}
	}

	public string Get_MapName()
	{
		return string.Format("World_{0}", Get_MapIndex());
	}

	/// <summary>
	/// Each run of three consecutive IDs shares a league, from 29000026-28 (league 0) down to
	/// 29000001 (league 9); unknown IDs give 0.
	/// </summary>
	public int Get_League()
	{
		switch (iBossID)
		{
			case 29000026:
			case 29000027:
			case 29000028:
				return 0;
			case 29000023:
			case 29000024:
			case 29000025:
				return 1;
			case 29000020:
			case 29000021:
			case 29000022:
				return 2;
			case 29000017:
			case 29000018:
			case 29000019:
				return 3;
			case 29000014:
			case 29000015:
			case 29000016:
				return 4;
			case 29000011:
			case 29000012:
			case 29000013:
				return 5;
			case 29000008:
			case 29000009:
			case 29000010:
				return 6;
			case 29000005:
			case 29000006:
			case 29000007:
				return 7;
			case 29000002:
			case 29000003:
			case 29000004:
				return 8;
			case 29000001:
				return 9;
			default:
				return 0;
		}
	}

    public string Get_TropyBadgeName()
    {

		string prefix = "Icon";
		string grade = "1";
		string color = "Bronze";

        // Within a league the colour follows ID % 3, e.g. 29000028 % 3 = 0 gives Bronze, 29000027
        // gives Silver and 29000026 gives Gold.
        switch (iBossID % 3)
        {
			case 0:
				color = "Bronze";
				break;
			case 2:
				color = "Silver";
				break;
			case 1:
				color = "Gold";
				break;
        }

		// Grade is the league plus one, so 29000027 becomes "Icon_1_Silver".
		grade = (this.Get_League() + 1).ToString();

        // Without this check 29000001 (remainder 0, league 9) would get "Icon_10_Bronze".
        if (iBossID == 29000001)
        {
			return "Icon_10_Gold";
        }
		
		

		return string.Format("{0}_{1}_{2}", prefix,grade,color);
    }
}
