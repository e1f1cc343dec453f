/*
 * Stage view of the gold ranking, with three tabs: 0, 1 and 2. Each tab maps to a request code, 3,
 * 4 and 5 for charge and 6, 7 and 8 for consume. Open subscribes UpdateRankingStage to all three
 * stage data types for the current ranking type and raises IsFirstOpen. While the flag is set, the
 * first reply is only used to find the current stage through QueryStage and switch to its tab.
 * Later replies update the parent panel's summary and fill the grid from the data center list that
 * matches msg.type. Close removes the three callbacks for the type stored by Open.
 */
using System.Collections.Generic;
using UnityEngine;

//金将排行榜　阶段排行看板

public class GoldListRankingStagePanel : MonoBehaviour
{
	public UITabCtrl tabCtrl;
	public UISuperGrid rankingGrid;
	public GameObject rankingItemGO;
	private int TAB_INDEX_PROVINCIAL = 2;
	private int TAB_INDEX_METROPOLITAN = 1;
	private int TAB_INDEX_FINALIMPERIAL = 0;
	private int currentSelecPage = -1;
	/// <summary>
	/// Used only by the Test helper.
	/// </summary>
	private List<GoldListRankingInfo> list = new List<GoldListRankingInfo>();
	/// <summary>
	/// While true, the next reply chooses the tab instead of being displayed.
	/// </summary>
	private bool IsFirstOpen =false;
	public GoldRankingType curGoldRankingType;
	//强制默认后端返回哪一阶段消息
	public void Open(GoldRankingType goldRankingType)
	{
		gameObject.SetActive(true);
		curGoldRankingType = goldRankingType;
		// Reset so the coming tab selection gets past the unchanged-page guard in OnTabSelected.
		currentSelecPage = -1;
		IsFirstOpen = true;
		tabCtrl.SelectTab (TAB_INDEX_FINALIMPERIAL);

		if(curGoldRankingType == GoldRankingType.CHARGE)
		{
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Charge_FinalImperial,UpdateRankingStage,true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Charge_Metropolitan,UpdateRankingStage,true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Charge_Provincial,UpdateRankingStage,true);
		}
		else if(curGoldRankingType == GoldRankingType.CONSUME)
		{
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Consume_FinalImperial,UpdateRankingStage,true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Consume_Metropolitan,UpdateRankingStage,true);
			DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Consume_Provincial,UpdateRankingStage,true);
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);

		if(curGoldRankingType == GoldRankingType.CHARGE)
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Charge_FinalImperial,UpdateRankingStage);
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Charge_Metropolitan,UpdateRankingStage);
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Charge_Provincial,UpdateRankingStage);
		}
		else if(curGoldRankingType == GoldRankingType.CONSUME)
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Consume_FinalImperial,UpdateRankingStage);
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Consume_Metropolitan,UpdateRankingStage);
			DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Consume_Provincial,UpdateRankingStage);
		}
	}

	//选择阶段菜单
	public void OnTabSelected(int selectPage)
	{
		// Selecting the page already shown sends no request.
		if (currentSelecPage == selectPage )
		{
			return ;
		}
		currentSelecPage = selectPage;
		RequestData();
	}

	/// <summary>
	/// Maps page and ranking type to a request code. Example: page 1 with CONSUME sends 7, and page
	/// 2 with CHARGE sends 5. Any other combination sends nothing.
	/// </summary>
	private void RequestData()
	{
		if (currentSelecPage == TAB_INDEX_PROVINCIAL)
		{
			//总充值省级排行
			if(curGoldRankingType == GoldRankingType.CHARGE)
			{
				ChargeCGMessage.CG_Show_Caton_Data(5, true);
			}
			else if(curGoldRankingType == GoldRankingType.CONSUME)
			{
				ChargeCGMessage.CG_Show_Caton_Data(8, true);
			}
		} 
		else if (currentSelecPage == TAB_INDEX_METROPOLITAN)
		{
			//总充值会试排行
			if(curGoldRankingType == GoldRankingType.CHARGE)
			{
				ChargeCGMessage.CG_Show_Caton_Data(4, true);
			}
			else if(curGoldRankingType == GoldRankingType.CONSUME)
			{
				ChargeCGMessage.CG_Show_Caton_Data(7, true);
			}
		} 
		else if(currentSelecPage == TAB_INDEX_FINALIMPERIAL)
		{
			//考试充值殿试排行
			if(curGoldRankingType == GoldRankingType.CHARGE)
			{
				ChargeCGMessage.CG_Show_Caton_Data(3, true);
			}
			else if(curGoldRankingType == GoldRankingType.CONSUME)
			{
				ChargeCGMessage.CG_Show_Caton_Data(6, true);
			}
		}
	}

	
	private void RefreshGrid(List <GoldListRankingInfo>  list, GameObject perfab)
	{
		rankingGrid.ClearObjList(true);
		if (list == null || list.Count == 0)
		{
			return;
		}
		rankingGrid.SetInfoList(list , perfab, false, true);
		// The player's row at rankPos is selected only when this list's type equals the current
		// chargeStage or consumeStage, and rankPos is not negative.
		if (list[0].type == GoldListRankingDataCenter.chargeStage || list[0].type == GoldListRankingDataCenter.consumeStage)
		{
			if (GoldListRankingDataCenter.rankPos >= 0)
			{
				rankingGrid.SelectItem (GoldListRankingDataCenter.rankPos,false);
			}
		}

	}
	//由金将排行榜提供方法给该继续更新ＵＩ
	public void UpdateRankingStage (params object[] paras)
	{
		if (paras.Length <= 0) 
		{
			return;
		}
		GC_Show_Caton_Data_Msg msg = (GC_Show_Caton_Data_Msg)paras[0];

		if (msg == null || msg.list == null)
		{
			return;
		}
		if (IsFirstOpen)
		{
			int curStage = GoldListRankingDataCenter.QueryStage (msg);
			tabCtrl.SelectTab(curStage);
			// OnTabSelected returns early for an unchanged page, so when the current stage is
			// already selected the request is sent here directly.
			if(currentSelecPage == curStage)
			{
				RequestData();
			}
			// Cleared here so every later reply is rendered. This first reply itself is not shown.
			IsFirstOpen = false;
			return;
		}
		GoldListRankingPanel.GetInstance().UpdateRankingUI (msg);
		
		// Types outside this switch, such as the daily ones, only update the parent summary.
		switch ((GoldListRankingStageType) msg.type)
		{
		case GoldListRankingStageType.TYPE_CHARGE_FINALIMPERIAL:
			RefreshGrid (GoldListRankingDataCenter.finalImperialChargeList , rankingItemGO);
			break;
		case GoldListRankingStageType.TYPE_CONSUME_FINALIMPERIAL:
			
			RefreshGrid (GoldListRankingDataCenter.finalImperialConsumeList , rankingItemGO);
			break;
		case GoldListRankingStageType.TYPE_CHARGE_METROPOLITAN:
			
			RefreshGrid (GoldListRankingDataCenter.metropolitanChargeList , rankingItemGO);
			break;
		case GoldListRankingStageType.TYPE_CONSUME_METROPOLITAN:
			
			RefreshGrid (GoldListRankingDataCenter.metropolitanConsumeList , rankingItemGO);
			break;
		case GoldListRankingStageType.TYPE_CHARGE_PROVINCIAL:
			RefreshGrid (GoldListRankingDataCenter.provincialChargeList , rankingItemGO);
			break;
			
		case GoldListRankingStageType.TYPE_CONSUME_PROVINCIAL:
			RefreshGrid (GoldListRankingDataCenter.provincialConsumeList , rankingItemGO);
			break;
		}
	}

	/// <summary>
	/// Fills the grid with placeholder rows for the current page.
	/// </summary>
	public void UpdateTestData()
	{
		if (currentSelecPage == TAB_INDEX_PROVINCIAL) 
		{
			Test("乡试");
			
		} 
		else if (currentSelecPage == TAB_INDEX_METROPOLITAN)
			
		{
			Test("会试");
		} 
		else if(currentSelecPage == TAB_INDEX_FINALIMPERIAL)
		{
			Test("殿试");
		}
		
	}
	public void Test( string name)
	{

		// Rebuilds the list with 20 default-constructed rows each time it is called.
		list.Clear ();
		for (int i=0; i <20; i++)
		{
			GoldListRankingInfo item = new GoldListRankingInfo();
			
			list.Add (item);
		}
		rankingGrid.SetInfoList<GoldListRankingInfo>(list , rankingItemGO, false, false ); 
	}
}
