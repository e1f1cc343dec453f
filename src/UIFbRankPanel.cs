/*
 * Runs the dungeon ranking screen. _OnOpen registers SetData on RANKING_SHOW and SetMyData on
 * RANKING_SELF, then requests both FbRanking replies. SetData hands the entry list to rankGrid.
 * SetMyData draws the player's own rank, using the rank icon or the number text. Progress, name,
 * level and head image come from the local RoleDataCenter rather than the reply. _OnClose removes
 * both callbacks.
 */
using UnityEngine;

/// <summary>
/// Dungeon ranking panel: shows the top list and the player's own rank for rank type FbRanking.
/// </summary>
public class UIFbRankPanel : UIPanelCtrlBase 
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
    /// Set from any GC_Show_Rank_Msg reply before its rank type is checked.
    /// </summary>
    private GC_Show_Rank_Msg rankInfo;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // RANKING_SHOW is also used by UIRankingPanel with its own rank type, which is why SetData
        // filters on FbRanking.
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, SetData);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, SetMyData);

        // Replies are filtered on FbRanking in both handlers, so this value has to stay in step with
        // those checks.
        RankCGMessage.CG_Show_Rank((int)ERankingType.FbRanking, true);
        RankCGMessage.CG_Self_Rank((int)ERankingType.FbRanking, true);
    }

    /// <summary>
    /// Callback for RANKING_SHOW. Empty paras or a message of another class is logged and ignored.
    /// </summary>
    void SetData(params object[] paras)
    {
        if (null == paras || paras.Length <= 0)
        {
            TDDebug.LogUI("UIFbRankPanel.SetData has no response. (RankCGMessage.CG_Show_Rank)");
            return;
        }
        if (!(paras[0] is GC_Show_Rank_Msg))
        {
            TDDebug.LogUI("UIFbRankPanel.SetData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        rankInfo = paras[0] as GC_Show_Rank_Msg;
        if (rankInfo.rankType != (int)ERankingType.FbRanking)
        {
            TDDebug.LogUI("UIFbRankPanel.SetData got different TYPE response." + (ERankingType)rankInfo.rankType);
            return;
        }

        // One grid row is built per RankInfo, each from the rankItem prefab.
        rankGrid.SetInfoList(rankInfo.rankInfoList, rankItem);
    }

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
        // RANKING_SELF is shared too, so only the FbRanking reply updates this header.
        if (rank.rankType != (int)ERankingType.FbRanking)
        {
            TDDebug.LogUI("UIFbRankPanel.SetMyData got different TYPE response." + (ERankingType)rank.rankType);
            return;
        }

        // Same mapping as the rows: ranks 1 to 3 pick an icon id and anything else leaves 0. For
        // example, rank 5 keeps 0 and shows "5".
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
            // Rank 0 or below means the player is not on the list, so the localized
            // Not_On_paihangbang text is shown in place of a number.
            myRankLbl.text = rank.rank > 0 ? rank.rank.ToString() : StormLocalization.Get("Not_On_paihangbang");
        }
        myRankLbl.gameObject.SetActive(0 == iconDefineId);
        if (null != myProgress)
        {
            // Progress is looked up from the local role's maxWave, not from the reply's rankValue.
            // If there is no template for that wave, the label is left unchanged.
            BattleNormalSetVO temp = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWave);
            if (null != temp)
            {
                myProgress.text = StormLocalization.Get(temp.levelInfoName);
            }
        }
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

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }

    protected override void _OnClose()
    {
        base._OnClose();

        // The same delegates registered in _OnOpen are removed here.
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, SetMyData);
    }
}
