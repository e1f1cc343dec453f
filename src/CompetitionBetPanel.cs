/*
 * Bet panel that requests the signup role list on open and fills its fixed list of bet items from
 * the bet-role data, one item per elimination index. Its two DynamicDataCenter callbacks are
 * registered on open and removed on close, so they must stay paired.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionBetPanel : UIPanelCtrlBase
{
	public List<CompetitionBetItemCtrl> betItemList = new List<CompetitionBetItemCtrl>();

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		//Request
		ContestCGMessage.CG_Get_SignupRoleList(true);
		DynamicDataCenter.RequestData(EmDataType.Competition_BetRoleInfo, ShowBetRoleInfo);
		DynamicDataCenter.RequestData(EmDataType.Competition_BetStatus, ShowBetResult);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_BetRoleInfo, ShowBetRoleInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_BetStatus, ShowBetResult);
	}

	void ShowBetRoleInfo(params object[] obj)
	{
		RefreshData(CompetitionDataCenter.betRoleInfoList);
	}

	void ShowBetResult(params object[] obj)
	{
		// Only a successful bet re-requests the role list; the refreshed data then arrives through
		// ShowBetRoleInfo.
		if(CompetitionDataCenter.BetRoleSuccess)
		{
			//刷新角色列表
			ContestCGMessage.CG_Get_SignupRoleList(true);

			UIPopTipsManager.PopText(StormLocalization.Get("Competition_Bet_Success"));
		}
	}

	void RefreshData(List<ContestRoleInfo> tempBetRoleInfoList)
	{
		for(int i=0; i<betItemList.Count; i++)
		{
			bool noData = true;
			for(int j=0; j<tempBetRoleInfoList.Count; j++)
			{
				// Item i shows the role whose indexEliminate is i + 1, so item 0 gets index 1.
				// Items with no match are cleared with null, and if roles share an index the last
				// one wins.
				if(i + 1 == tempBetRoleInfoList[j].indexEliminate)
				{
					noData = false;

					betItemList[i].SetInfo(tempBetRoleInfoList[j]);
				}
			}
			if(noData)
			{
				betItemList[i].SetInfo(null);
			}
		}
	}

    // 关闭界面.
    public void OnBtnCloseClick()
    {
        CloseClick();
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", 0);
    }
}
