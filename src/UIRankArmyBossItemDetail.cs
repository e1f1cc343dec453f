/*
 * Fills one club-boss ranking row from a ClubBossRankInfoBean. Ranks up to 3 show an icon taken
 * from CommonDefine.RankingNumIcon, and larger ranks show the number. The member column shows the
 * count against the capacity from the club template for the club's level, next to the boss level,
 * total damage and the leader's VIP and diamond info.
 */
using UnityEngine;

public class UIRankArmyBossItemDetail : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel nameLabel;
    public UILabel clubMenberNum;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel bossLv;
    public UILabel lblDamage;
    public UIVIPCtrl leaderVip;
    public UIBlueDiamondCtrl bluevipCtrl;

    /// <summary>
    /// The entry most recently given to this row, kept public on the component.
    /// </summary>
    public ClubBossRankInfoBean bossRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        bossRankInfo = data.mDataBase as ClubBossRankInfoBean;
        // The rank indexes RankingNumIcon directly. For example, rank 2 uses RankingNumIcon[2],
        // while rank 4 switches to the text label.
        if (bossRankInfo.rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[(int)bossRankInfo.rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = bossRankInfo.rank.ToString();
        }
        nameLabel.text = bossRankInfo.clubName;
        levelLabel.text = "LV." + bossRankInfo.lv;
        leaderLabel.text = bossRankInfo.leadName;
        bossLv.text = "LV."+bossRankInfo.bossLv;
        lblDamage.text = bossRankInfo.hurt.ToString();

        // Capacity comes from the club template at the club's level. For example, 12 members with
        // clubNum 30 renders "(12/30)".
        int clubCap = ClubTemplateVODataCenter.GetTemplateVO(bossRankInfo.lv).clubNum;
        clubMenberNum.text = string.Format("({0}/{1})", bossRankInfo.memberNum, clubCap);
        leaderVip.SetVIP(bossRankInfo.leadVip);

        bluevipCtrl.SetBlueVipInfo(bossRankInfo.showBuleVipLevel, bossRankInfo.showBuleVipState, bossRankInfo.showYellowVipLevel, bossRankInfo.showYellowVipState);
    }
}
