/*
 * Shows the club battle ranking list, the club's progress name and the player's own club rank.
 * Opening registers RankingShow for rank data and then sends the rank request for the own club;
 * closing removes the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubFbRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;

    public UILabel clubFbProgress;
    public UILabel clubFbRanking;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_CLUB_RANK, RankingShow);
        ClubBattleCGMessage.CG_Club_Battle_Rank(ClubDataCenter.clubInfo.id);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_CLUB_RANK, RankingShow);
    }

    private void RankingShow(params object[] paras)
    {
        if ( paras.Length <= 0 )
        {
            return;
        }
       
        GC_Club_Battle_Rank_Msg msgFromSvr = (GC_Club_Battle_Rank_Msg)paras[0];

        RefreshRoleGrid(msgFromSvr.clubBattleRankInfoList);
        clubFbProgress.text = StormLocalization.Get(ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.openLevel).levelName);

        // A null list is treated as empty. The first entry with the own club's id sets the rank
        // text and ends the method; if none matches, the no-rank text is shown.
        foreach(ClubBattleRankInfo info in msgFromSvr.clubBattleRankInfoList ?? new List<ClubBattleRankInfo>())
        {
            if (ClubDataCenter.clubInfo.id == info.clubId)
            {
                clubFbRanking.text = info.rank.ToString();
                return;
            }
        }
        clubFbRanking.text = StormLocalization.Get("RankingNoRank");
    }

    private void RefreshRoleGrid( List<ClubBattleRankInfo> list )
    {
        if (list == null || list.Count == 0)
        {
            // An empty or null list clears the grid rather than keeping old rows.
            rankItemGrid.ClearObjList();
            return;
        }
      

        rankItemGrid.SetInfoList(list, rankItemPerfab);
        rankItemGrid.SetCallBackFunction(gameObject, "OnRankItemClick");
    }
}
