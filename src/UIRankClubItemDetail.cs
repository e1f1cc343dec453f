/*
 * Fills one club ranking row from a ClubRankInfoBean. Ranks up to 3 use an icon from
 * CommonDefine.RankingNumIcon, and other ranks print the number. The row also shows name, level,
 * leader, experience, diamond status and leader VIP. The member count is formatted against the
 * club template's capacity for the club's level.
 */
using UnityEngine;

public class UIRankClubItemDetail : UISuperGridItemCtrl
{
    public ClubRankInfoBean clubRankInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel nameLabel;
    public UILabel clubMenberNum;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel expLabel;

    public UIVIPCtrl leaderVip;
    public UIBlueDiamondCtrl bluevipCtrl;


    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubRankInfo = data.mDataBase as ClubRankInfoBean;
        // Rank indexes RankingNumIcon as-is; rank 1 uses RankingNumIcon[1].
        if (clubRankInfo.rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[(int)clubRankInfo.rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = clubRankInfo.rank.ToString();
        }
        nameLabel.text = clubRankInfo.clubName;
        // The level is prefixed with a space, with no "LV." text.
        levelLabel.text = " "+clubRankInfo.lv.ToString();
        leaderLabel.text = clubRankInfo.leadName;
        expLabel.text = clubRankInfo.exp.ToString();

        bluevipCtrl.SetBlueVipInfo(clubRankInfo.showBuleVipLevel, clubRankInfo.showBuleVipState, clubRankInfo.showYellowVipLevel, clubRankInfo.showYellowVipState);
        int clubCap = ClubTemplateVODataCenter.GetTemplateVO(clubRankInfo.lv).clubNum;
        // The localized rank_club_menber_num pattern receives memberNum as {0} and the template
        // capacity as {1}.
        clubMenberNum.text = string.Format(StormLocalization.Get("rank_club_menber_num"), clubRankInfo.memberNum, clubCap);

        leaderVip.SetVIP(clubRankInfo.leadVip);
    }
}
