/*
 * Runs the elite-copy ranking screen. _OnOpen registers SetData under RANKING_ELITECOPY and
 * SetMyData under RANKING_SELF with DynamicDataCenter, then sends the list and self-rank requests;
 * both registrations come before the requests. Each reply arrives as paras[0] of its callback.
 * SetData passes the entry list and the rankItem prefab to rankGrid, and SetMyData fills the
 * header. The header mixes the reply's rank and value with the local role's name, level and head
 * image. _OnClose removes both callbacks, so replies that arrive after closing are not drawn.
 */
using UnityEngine;

/// <summary>
/// Elite-copy ranking panel: fills the shared grid with kill-boss rankings and the header with the
/// player's own rank, both for rank type EliteCopyRanking.
/// </summary>
public class UIEliteCopyRankPanel : UIPanelCtrlBase 
{
    public UILabel myName;
    public UILabel myLv;
    public UILabel myProgress;
    public UILabel myRankLbl;
    public UIImageCtrl myRank;
    public UIImageCtrl headIcon;
    public UISuperGrid rankGrid;
    public GameObject rankItem;
    /// <summary>
    /// Set from every list reply of the right message type, before the rank-type check runs, so it
    /// can hold a reply of another rank type that was not drawn.
    /// </summary>
    private GC_ElisitcopyKillBossShow_Rank_Msg rankInfo;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.RANKING_ELITECOPY, SetData);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, SetMyData);

        // The same type is checked again in SetData and SetMyData, so changing it here alone
        // would make every reply be dropped.
        RankCGMessage.CG_Show_Rank((int)ERankingType.EliteCopyRanking, true);
        RankCGMessage.CG_Self_Rank((int)ERankingType.EliteCopyRanking, true);
    }

    /// <summary>
    /// Callback for RANKING_ELITECOPY. Empty paras or a message of another class is logged and
    /// dropped, and the grid keeps its current rows.
    /// </summary>
    void SetData(params object[] paras)
    {
        if (null == paras || paras.Length <= 0)
        {
            TDDebug.LogUI("UIFbRankPanel.SetData has no response. (RankCGMessage.CG_Show_Rank)");
            return;
        }
        if (!(paras[0] is GC_ElisitcopyKillBossShow_Rank_Msg))
        {
            TDDebug.LogUI("UIFbRankPanel.SetData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        rankInfo = paras[0] as GC_ElisitcopyKillBossShow_Rank_Msg;
        // RANKING_ELITECOPY can carry other rank types; only EliteCopyRanking is drawn, anything else is logged
        // and ignored.
        if (rankInfo.rankType != (int)ERankingType.EliteCopyRanking)
        {
            TDDebug.LogUI("UIFbRankPanel.SetData got different TYPE response." + (ERankingType)rankInfo.rankType);
            return;
        }

        // The grid builds one row per entry in rankInfoList from the rankItem prefab.
        rankGrid.SetInfoList(rankInfo.rankInfoList, rankItem);
    }

    /// <summary>
    /// Callback for RANKING_SELF. It gives up early on empty paras, a different message class or a
    /// different rank type.
    /// </summary>
    void SetMyData(params object[] paras)
    {
        if (null == paras || paras.Length <= 0)
        {
            TDDebug.LogUI("UIFbRankPanel.SetMyData has no response. (RankCGMessage.CG_Self_Rank)");
            return;
        }
        if (!(paras[0] is GC_Self_Rank_Msg))
        {
            TDDebug.LogUI("UIFbRankPanel.SetMyData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        GC_Self_Rank_Msg rank = paras[0] as GC_Self_Rank_Msg;
        if (rank.rankType != (int)ERankingType.EliteCopyRanking)
        {
            TDDebug.LogUI("UIFbRankPanel.SetMyData got different TYPE response." + (ERankingType)rank.rankType);
            return; 
        }

        // Worked cases: rank 2 shows its icon and hides the label; rank 7 hides the icon and shows
        // "7"; rank 0 hides the icon and shows the not-ranked text.
        int iconDefineId = 0;
        switch (rank.rank)
        {
            case 1:
                iconDefineId = 9003009;
                break;
            case 2:
                iconDefineId = 9003010;
                break;
            case 3:
                iconDefineId = 9003011;
                break;
        }
        if (null != myRank && 0 != iconDefineId)
        {
            myRank.SetImage(iconDefineId);
        }
        myRank.gameObject.SetActive(0 != iconDefineId);
        if (null != myRankLbl)
        {
            // A rank of 0 or below shows the localized text for key Not_On_paihangbang instead of
            // a number.
            myRankLbl.text = rank.rank > 0 ? rank.rank.ToString() : StormLocalization.Get("Not_On_paihangbang");
        }
        myRankLbl.gameObject.SetActive(0 == iconDefineId);
        if (null != myProgress)
        {
            // The elite panel shows the server's rankValue directly as the player's progress.
            myProgress.text = rank.rankValue.ToString();
        }
        // Name, level and head image come from RoleDataCenter, not from the reply.
        if (null != myName)
        {
            myName.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        }
        if (null != myLv)
        {
            myLv.text = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        }
        if (null != headIcon)
        {
            headIcon.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
        }
    }

    /// <summary>
    /// Pause and resume only defer to the base class; the callbacks stay registered while paused.
    /// </summary>
    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }

    /// <summary>
    /// Unregistering here pairs with the two RequestData calls in _OnOpen. The same delegates are
    /// passed, so these handlers stop receiving updates.
    /// </summary>
    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_ELITECOPY, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, SetMyData);
    }
}
