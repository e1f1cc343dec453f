/*
 * Daily view inside the gold ranking window. Open records the ranking type, sends the request with
 * code 1 (charge) or 2 (consume) and subscribes UpdateRankingDay to the matching daily data type.
 * Close unsubscribes using the stored type, so that type must stay unchanged between the two
 * calls. Each reply first updates the parent panel's summary, then fills the grid from the data
 * center's daily list chosen by msg.type.
 */
using System.Collections.Generic;
using UnityEngine;

//金将排行榜　当天排行看板

public class GoldListRankingDayPanel : MonoBehaviour 
{
	public UISuperGrid rankingGrid;
	public GameObject rankingItemGO;
	public GoldRankingType curGoldRankingType;
	public void Open(GoldRankingType goldRankingType)
	{
		gameObject.SetActive(true);
		curGoldRankingType = goldRankingType;
		//当日充值
		if(goldRankingType == GoldRankingType.CHARGE)
		{
			ChargeCGMessage.CG_Show_Caton_Data(1, true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Charge_Day,UpdateRankingDay,true);
		}
		//当日消费
		else if(goldRankingType == GoldRankingType.CONSUME)
		{
			ChargeCGMessage.CG_Show_Caton_Data(2, true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Consume_Day,UpdateRankingDay,true);
		}

	}

	public void Close()
	{
		gameObject.SetActive(false);
		if(curGoldRankingType == GoldRankingType.CHARGE)
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Charge_Day,UpdateRankingDay);
		}
		else if(curGoldRankingType == GoldRankingType.CONSUME)
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Consume_Day,UpdateRankingDay);
		}
	}

	public void UpdateRankingDay(params object[] param)
	{
		//1为当日总充值排行榜　让充值看板调用金将排行榜充值看板的更新ＵＩ
		if (param.Length <= 0) 
		{
			return;
		}
		GC_Show_Caton_Data_Msg msg = (GC_Show_Caton_Data_Msg)param[0];
		
		if (msg == null || msg.list == null)
		{
			return;
		}
		// GetInstance returns the static set in GoldListRankingPanel._OnOpen, so the parent panel
		// must have been opened first.
		GoldListRankingPanel.GetInstance().UpdateRankingUI (msg);
		if (msg.type ==1)
		{
			RefreshGrid (GoldListRankingDataCenter.dayChargeList , rankingItemGO);
		}
		//2为当日总消费排行榜　让消费看板调用金将排行榜充值看板的更新ＵＩ
		else if (msg.type == 2)
		{
			RefreshGrid (GoldListRankingDataCenter.daylConsumeList, rankingItemGO);
		}

	}
	
	/// <summary>
	/// Clears the grid first, so an empty or null list leaves no rows. The player's row at rankPos
	/// is selected only for daily lists (type 1 or 2) and only when rankPos is not negative.
	/// </summary>
	private void RefreshGrid(List <GoldListRankingInfo>  list, GameObject perfab)
	{
		rankingGrid.ClearObjList(true);
		if (list == null || list.Count == 0)
		{
			return;
		}
		rankingGrid.SetInfoList(list , perfab, false, true);
		if (list[0].type ==1 || list[0].type ==2)
		{
			if (GoldListRankingDataCenter.rankPos >= 0)
			{
				rankingGrid.SelectItem (GoldListRankingDataCenter.rankPos,false);
			}
		}

	}
}
