/*
 * Fills one row of either the player or the club world boss damage ranking, choosing the branch by
 * the type of the row's data object. Both branches set the rank visuals, name and damage. Only
 * player rows fill the VIP displays, and club rows hide the VIP control.
 */
using UnityEngine;

public class WorldBossRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public BossRole rankData;

    [HideInInspector]
    public BossClubRank clubRankData;

    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblAward;
    public UIVIPCtrl vipCtrl;
    public UIBlueDiamondCtrl blueVip;

    private EmRank rank;

    public EmRank Rank
    {
        get { return rank;}
        set
        {
            rank = value;
            rankOneImg.SetActive(rank==EmRank.one);
            rankTwoImg.SetActive(rank == EmRank.two);
            rankThreeImg.SetActive(rank == EmRank.three);
            // Ranks one to three show a medal and hide the number label; any rank above three
            // shows only the label.
            lblRank.gameObject.SetActive(rank>EmRank.three);
        }
    } 

    public override void SetInfo(UISuperGridItemInfo data)
    {
        object obj = data.mDataBase;

        if (data.mDataBase is BossRole)
        {
            rankData = obj as BossRole;

		    blueVip.SetBlueVipInfo(rankData.showBuleVipLevel, rankData.showBuleVipState,rankData.showYellowVipLevel,rankData.showYellowVipState);

            Rank = (EmRank)rankData.ranking;
            lblRank.text = string.Format(StormLocalization.Get("WorldBossRank"), rankData.ranking.ToString());
            // The club and nickname are joined first, then passed to TruncateString with a limit
            // of 15 and "..." as the suffix.
            lblName.text = MUtils.TruncateString(SystemDataCenter.CombineClubAndName(rankData.nickname,rankData.clubFlag), 15, "...");
            lblAward.text = MUtils.FormatNumber(rankData.hurt);
            vipCtrl.SetVIP(rankData.vip);
        }
        if (data.mDataBase is BossClubRank)
        {
            clubRankData = obj as BossClubRank;

            Rank = (EmRank)clubRankData.rank;
            lblRank.text = string.Format(StormLocalization.Get("WorldBossRank"), clubRankData.rank.ToString());
            lblName.text = clubRankData.clubName;
            lblAward.text = MUtils.FormatNumber(clubRankData.hurt);
            // 没有VIP显示
            vipCtrl.gameObject.SetActive(false);
        }
    }
}
