/*
 * Ladder ranking page. Show fills the player's own row from cached role and match data, registers
 * the rank-data callback and only then sends the rank request. When the reply arrives, the
 * player's rank is set again and the grid is rebuilt from the received list. Hidden removes the
 * callback.
 */
using UnityEngine;

public class UILadderRankPage : MonoBehaviour
{
    public UISuperGrid rankGrid;
    public GameObject goItem;

    public UILabel rankLabel;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIImageCtrl headKuangImage;
    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl bluevipCtrl;
    public UILabel lblOfficial;
    public UILabel lblHonorCount;

    public void Show()
    {
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.LadderMatchRank, RefreshLadderMatchRank, true);
        LadderMatchCGMessage.CG_Show_Ladder_Match_Rank(true);

        levellabel.text = string.Format("LV.{0}", RoleDataCenter.roleInfoData.roleInfoBean.lv);
        nameLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        fightLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
        headImage.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);

        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        RoleInfoBean bean = RoleDataCenter.roleInfoData.roleInfoBean;
        bluevipCtrl.SetBlueVipInfo(bean.showBuleVipLevel, bean.showBuleVipState, bean.showYellowVipLevel, bean.showYellowVipState);

        GC_Show_Ladder_Match_Info_Msg info = LadderDataCenter.GetLadderMatchInfo();
        // Without cached match info, the rank and honor labels keep their previous values. The
        // rank reply updates only the rank, not the honor count.
        if (info != null)
        {
            UpdataMyRank(info.ranking);
            UpdateStage(info.integral);
        }
    }

    void UpdateStage(int score)
    {
        lblHonorCount.text = score.ToString();
        // The dan name is derived from the score. A null result leaves the old name on the label.
        LadderDanTemplateVO danData = LadderDataCenter.GetDanVO(score);
        if (danData != null)
        {
            lblOfficial.text = StormLocalization.Get(danData.ladderNameID);
        }
    }

    void UpdataMyRank(int rank)
    {
        //设置自己的头像和排名
        if (rank <= 3 && rank > 0)
        {
            headKuangImage.gameObject.SetActive(true);
            RankPictureTemplateVO rankPicData = RankPictureTemplateVODataCenter.GetTemplateVO(rank);
            if (rankPicData != null)
            {
                headKuangImage.SetImage(rankPicData.rankPictureID);
            }
            else
            {
                headKuangImage.gameObject.SetActive(false);
            }
        }
        else
        {
            headKuangImage.gameObject.SetActive(false);
        }
        string rankStr = string.Empty;

        // A negative rank shows a fuzzy-rank text. A rank of 0 is shown as the digit 0.
        if (rank < 0)
        {
            rankStr = StormLocalization.Get("UILadderMatchPanel_FuzzyRank");
        }
        else
        {
            rankStr = rank.ToString();
        }
        rankLabel.text = rankStr;

    }

    void RefreshLadderMatchRank(params object[] paras)
    {
        GC_Show_Ladder_Match_Rank_Msg rankData = LadderDataCenter.GetRankData();
        if (rankData == null)
        {
            return;
        }

        UpdataMyRank(rankData.rank);

        // Old grid items are cleared before the new list is set.
        rankGrid.ClearObjList(true);
        rankGrid.SetInfoList<LadderMatchRank>(rankData.ladderMatchRankList, goItem);
    }

    public void Hidden()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.LadderMatchRank, RefreshLadderMatchRank);
        gameObject.SetActive(false);
    }
}
