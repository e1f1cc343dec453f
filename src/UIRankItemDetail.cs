/*
 * RankData wraps one RankInfo as the item type that UIRankingPanel puts into its grid.
 * UIRankItemDetail unwraps it to fill the common row columns. Its SetRank, which shows an icon or
 * a number, is shared by the equipment, hero and dungeon-star subclasses.
 */
using UnityEngine;

public class RankData
{
    public RankInfo rankInfo;
}

public class UIRankItemDetail : UISuperGridItemCtrl
{
    /// <summary>
    /// The unwrapped item stays on the row, so UIRankingPanel.OnRankItemClick can read the clicked
    /// entry's roleKey.
    /// </summary>
    public RankData rankData;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl bluevipCtrl;
    public HeadIconFrameCtrl headFrameCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A non-RankData item gives null, and then no column is updated.
        rankData = data.mDataBase as RankData;

        if (null != rankData && null != rankData.rankInfo)
        {
            RankInfo rankInfo = rankData.rankInfo;

            SetRank(rankInfo.rank);
            levellabel.text = "LV."+ rankInfo.lv;
            nameLabel.text = SystemDataCenter.CombineClubAndName(rankInfo.name, rankInfo.clubFlag);
            fightLabel.text = rankInfo.fightPower.ToString();
            headImage.SetImage(rankData.rankInfo.image);
            vipCtrl.SetVIP(rankInfo.vip);
            bluevipCtrl.SetBlueVipInfo(rankInfo.showBuleVipLevel, rankInfo.showBuleVipState, rankInfo.showYellowVipLevel, rankInfo.showYellowVipState);
            headFrameCtrl.SetHeadIconFrame(rankInfo.roleKey);
        }
    }

    /// <summary>
    /// Ranks up to 3 show RankingNumIcon[rank]. For example, rank 1 shows RankingNumIcon[1]. Larger
    /// ranks hide the icon and print the number instead.
    /// </summary>
    public void SetRank(int rank)
    {
        if (rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }
}
