/*
 * Fills BoxRewardInfos with a reward summary for five box tiers, read from consecutive TYPE_KEY
 * values starting at ITEM_RANDOMBOX_BRONZE. For each tier it lists class odds for one item kind, a
 * count range for another and a total for a third, then writes the text to the label at the same
 * index, so BoxRewardInfos needs at least five entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomBoxRatingPopup : MonoBehaviour
{
	public UILabel[] BoxRewardInfos;
	
	public void Init_Popup()
	{
		gameObject.SetActive(true);
		TableRandomBoxManager boxManager = TableManager.GetInstance().Get_RandomBoxManager();
		TableManager tableManager = TableManager.GetInstance();

		string str = string.Empty;
		for( int widx = 0; widx < 5; ++widx )
		{
			str = string.Empty;
			int count = 0;
			int min = 0;
			int max = 0;
			int gemCount = 0;
			List<TableRandomBoxInfo> infos = boxManager.Get_RandomBoxItems((int)TYPE_KEY.ITEM_RANDOMBOX_BRONZE+widx);

			// Counts the entries with itemID 42999999 for the header line.
			for( int c = 0; c < infos.Count; ++c )
			{
				int id = infos[c].itemID;
				if( id != 42999999 ) continue;
				count += 1;
			}
			
			for( int idx = 0; idx < infos.Count; ++idx )
			{
				int minNum = 0;
				int maxNum = 0;
				int minGempNum = 0;
				int maxGemNum = 0;
				switch( infos[idx].itemID )
				{
				case 42999999:
					// The header with that count is written only when this kind is the list's
					// first entry.
					if( idx == 0 )
						str += string.Format("{0} : {1}", tableManager.Get_LocalizationText(42999999), count);
					str += "\n ";
					for( int c = 2; c >= 0; --c )
					{
						if( infos[idx].percentages[c].count > 0 )
						{
							int rate = 0;
							// Rates are treated as cumulative, so each slot's share is its rate
							// minus the previous slot's: rates 60, 90, 100 print slot 2 as 10%,
							// slot 1 as 30% and slot 0 as 60%.
							if( c-1 >= 0 )
								rate = infos[idx].percentages[c].rate - infos[idx].percentages[c-1].rate;
							else
								rate = infos[idx].percentages[c].rate;
							str += string.Format(" {0}({1}%)", infos[idx].percentages[c].equipItemClass, rate);
						}
					}
					break;
				case 10700100:
					for( int c = 2; c >= 0; --c )
					{
						if( infos[idx].percentages[c].count > 0 )
						{
							// maxGemNum ends as the smallest positive count and minGempNum as the
							// largest, so counts 100, 0, 300 add 100 to min and 300 to max.
							if( maxGemNum == 0 || maxGemNum >= infos[idx].percentages[c].count && infos[idx].percentages[c].count != 0)
							{
								maxGemNum = infos[idx].percentages[c].count;
							}
							
							if( minGempNum == 0 || minGempNum <= infos[idx].percentages[c].count && infos[idx].percentages[c].count != 0)
							{
								minGempNum = infos[idx].percentages[c].count;
							}							
						}
						minNum = maxGemNum;
						maxNum = minGempNum;
					}
					min += minNum;
					max += maxNum;
					break;
				case 10900100:
					for( int c = 2; c >= 0; --c )
					{
						if( infos[idx].percentages[c].count > 0 )
						{
							gemCount += infos[idx].percentages[c].count;
						}
					}
					break;
				}
			}
			
			if( min == max )
			{
				str += string.Format("\n{0} : {1}", tableManager.Get_LocalizationText(10700100), min);
			}
			else
			{
				str += string.Format("\n{0} : {1}~{2}", tableManager.Get_LocalizationText(10700100), min, max);
			}
			str += string.Format("\n{0} : {1}", tableManager.Get_LocalizationText(10900100), gemCount);
			
			BoxRewardInfos[widx].text = str;
		}
	}
	
	public void Button_Close()
	{
		if (gameObject.activeSelf)
		{
			SoundMgr.Instance.PlayOneShot(SoundMgr.Instance.clickSound);
			gameObject.SetActive(false);
		}
	}
}
