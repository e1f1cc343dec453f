/*
 * Shows one ranking list in a grid. _OnOpen registers RankingShow on RANKING_SHOW, creates a fresh
 * rankMsg list and requests the rank type held in RankTypeMatch. Each reply's entries are wrapped
 * as RankData, and RefreshRoleGrid rebuilds the grid and wires row clicks. A click asks
 * OtherPlayerDataCenter for that player's info. _OnClose unregisters the callback and drops the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRankingPanel : UIPanelCtrlBase 
{
    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;

    /// <summary>
    /// Static, so every instance uses the same rank type, and a change made before opening decides
    /// what is requested.
    /// </summary>
    public static int RankTypeMatch = 1;

    private List<RankData> rankMsg;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, RankingShow);

        rankMsg = new List<RankData>();
        RankCGMessage.CG_Show_Rank(RankTypeMatch);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, RankingShow);

        if (null != rankMsg)
        {
            rankMsg.Clear();
            rankMsg = null;
        }

    }

    private void RankingShow(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // A direct cast, so a reply of another message class would throw here.
        GC_Show_Rank_Msg req = (GC_Show_Rank_Msg)paras[0];

        // Entries are appended to rankMsg, which is only reset when the panel opens.
        foreach (RankInfo info in req.rankInfoList)
        {
            RankData rd = new RankData();
            rd.rankInfo = info;
            rankMsg.Add(rd);
        }

        RefreshRoleGrid();


    }

    private void RefreshRoleGrid()
    {
        // The grid is cleared first, so an empty or null list leaves it blank.
        rankItemGrid.ClearObjList();
        if (null == rankMsg || rankMsg.Count == 0)
        {
            return;
        }
        rankItemGrid.SetInfoList<RankData>(rankMsg, rankItemPerfab);
        // The grid calls back by method name, so renaming OnRankItemClick would break row clicks.
        rankItemGrid.SetCallBackFunction(gameObject, "OnRankItemClick");
    }

    private void OnRankItemClick(UIRankItemDetail rankItemDetail)
    {
        OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.rankData.rankInfo.roleKey);
    }

    public override void CloseClick()
    {
        base.CloseClick();

        // Closing this panel also opens City/ArenaPanel.
        UIPanelManagerLocal.instance.OpenPanel( "City/ArenaPanel");

    }
}
