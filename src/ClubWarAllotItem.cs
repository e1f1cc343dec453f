/*
 * Fills one row of a grid of club members from the ClubMemberInfoBean carried in the grid item
 * data: name, star record, fight power, VIP level, head icon, level and a localized position name
 * looked up from the member's title. The bean is kept in a public field so click handlers can read
 * it.
 */
using UnityEngine;

public class ClubWarAllotItem : UISuperGridItemCtrl
{
    public ClubMemberInfoBean clubMemberInfo;

    public UIImageCtrl headIcon;
    public UILabel lblName;
    public UIVIPCtrl leaderVip;
    public UILabel lblLevel;
    public UILabel lblPosition;
    public UILabel lblRecord;
    public UILabel lblFightNum;

    public GameObject selfMark;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubMemberInfo = data.mDataBase as ClubMemberInfoBean;
        selfMark.SetActive(false);

        lblName.text = clubMemberInfo.roleName;
        lblRecord.text = clubMemberInfo.clubFightStar.ToString();
        lblFightNum.text = clubMemberInfo.fightPower.ToString();
        leaderVip.SetVIP(clubMemberInfo.vipLv);
        headIcon.SetImage(clubMemberInfo.headIcon);
        lblLevel.text = clubMemberInfo.roleLv.ToString();
        JobTemplateVO jobVo = JobTemplateVODataCenter.GetTemplateVO(clubMemberInfo.title);

        lblPosition.text = StormLocalization.Get(jobVo.nameID);
    }

}
