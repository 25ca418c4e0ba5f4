/*
 * Holds one AI opponent's table data: identifiers, movement indices, boss icons, a body ID, and
 * mesh and texture paths for each rider and bike part, plus three skill tables chosen by height.
 * Get_RandSkillIdx makes a weighted random pick from the table for a given height.
 * Get_RandSkillName turns the picked ID into a trigger string. Get_AIPrefabPath and
 * Get_CharacterType both read iBodyID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AIData
{
	public int 		iAIIndex; 						// AI Idx 
	public string 	aiName; 						// AI å½åç§°
	public int		iVsPlayerLv;					// åçç©å®¶çAI
	public int		iSpeedIdx; 						// AI ç§»å¨æ¯ä¾ç° 
	public int		iZToHIdx; 						// Z to H åº¦ä¾ç° 
	public int 		runSpeedIndex;
	public int 		jumpIndex;
	public int 		maxBoosterIndex;
	public int 		boosterChargeIndex;
	public string 	strBossIconA; 					// Boss éçæ¶çæç¤º åºæ¡ç
	public string 	strBossIconB;					// Boss éçæ¶çæç¤º æ¿æ´»ç
	public string 	strBossIconC;					// Boss éçæ¶çæç¤º + ç
	
	public int 	iBodyID; 							// èº«ä½ç»ä»¶çèºº
	public string helmatPath;
	public string helmatTexturePath;
	public string jerseyPath;
	public string jerseyTexturePath;
	public string pantsPath;
	public string pantsTexturePath;
	public string glovesPath;
	public string glovesTexturePath;
	public string shoesPath;
	public string shoesTexturePath;
	public string safePadPath;
	public string safePadTexturePath;
	
	public string bFramePath;
	public string bFrameTexturePath;
	public string bSusPath;
	public string bSusTexturePath;
	public string bGearPath;
	public string bGearTexturePath;
	public string bFrontWheelPath;
	public string bFrontWheelTexturePath;
	public string bRearWheelPath;
	public string bRearWheelTexturePath;
	public string bSaddlePath;
	public string bSaddleTexturePath;

	public Dictionary<int, AISkillInfo> highSkillInfoDic = new Dictionary<int, AISkillInfo>();
	public Dictionary<int, AISkillInfo> middleSkillInfoDic = new Dictionary<int, AISkillInfo>();
	public Dictionary<int, AISkillInfo> lowSkillInfoDic = new Dictionary<int, AISkillInfo>();

	/// <summary>
	/// The Steve prefab is returned both for its own ID and for any iBodyID not listed, so unknown
	/// bodies fall back to it.
	/// </summary>
	public string Get_AIPrefabPath()
	{
		if(iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_STEVE)
		{
			return "Prefabs/AI/AI_Steve";
		}
		else if(iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO)
		{
			return "Prefabs/AI/AI_Devito";
		}
		else if(iBodyID == (int)KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE)
		{
			return "Prefabs/AI/AI_Marie";
		}
		else
		{
			return "Prefabs/AI/AI_Steve";
		}
	}

	public int Get_RandSkillIdx(SKILL_HEIGHT heightTrigger)
	{
		// The integer overload of Random.Range excludes its upper bound, so iRand ends up between
		// 1 and 100.
		int iRand = UnityEngine.Random.Range(0, 100)+1;

		Dictionary<int, AISkillInfo> data = null;

		if(heightTrigger == SKILL_HEIGHT.HIGH)
		{
			data = highSkillInfoDic;
		}
		else if(heightTrigger == SKILL_HEIGHT.MIDDLE)
		{
			data = middleSkillInfoDic;
		}
		else if(heightTrigger == SKILL_HEIGHT.LOW)
		{
			data = lowSkillInfoDic;
		}

		int sum = 0; 
		int iskillID = 0;
		// Rates are added up in the dictionary's enumeration order, and the first entry whose
		// running sum reaches iRand wins. For example, with rates 30, 50 and 20 and iRand 65, the
		// sums are 30 and then 80, so the second skill is picked. If the rates total less than
		// iRand, no entry matches and 0 is returned.
		foreach(KeyValuePair<int, AISkillInfo> kvp in data)
		{
			sum += kvp.Value.iSkillRate;
			if(iRand <= sum)
			{
				iskillID = kvp.Value.iSkillID;
				break;
			}
		}
		return iskillID;
	}

	public string Get_RandSkillName(SKILL_HEIGHT skillHeight)
	{
		switch(Get_RandSkillIdx(skillHeight))
		{
		case 20900001:
			return "Skill02Trigger";

		case 20900002:
			return "Skill05Trigger";

		case 20900003:
			return "Skill01Trigger";

		case 20900004:
			return "Skill04Trigger";

		case 20900005:
			return "Skill03Trigger";

		case 20900006:
			return "Skill06Trigger";

		// A result of 0 from an unmatched draw, or any unlisted ID, gives an empty string.
		default:
			return string.Empty;
		}
	}

	public KEY_CHARACTER_LIST Get_CharacterType()
	{
		// The cast is direct, with no fallback for unlisted IDs as in Get_AIPrefabPath.
		return (KEY_CHARACTER_LIST)iBodyID;
	}
}
