/*
 * Fills one row of a club list from a ClubInfoBean passed as the grid item's data. Ranks up to 3
 * show an icon from CommonDefine.RankingNumIcon, and higher ranks show a number. The join
 * condition decides the hint text and which button appears, and both buttons send the same join
 * request with the club id. A full club shows a status mark and disables joining; otherwise an
 * already-applied club shows its own mark.
 */
using UnityEngine;

public class ClubAddItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgRankBg;
    public UIImageCtrl imgRankIcon;
    public UILabel lblRank;
    public UILabel lblName;
    public UILabel lblLevel;
    public UIVIPCtrl vipCtrl;
    public UILabel lblMemberCount;
    public UILabel lblLimitLev;
    public UILabel lblLimitInfo;
    public GameObject objStatus;
    public GameObject objAlreadyApply;

    public UIButton btnJoin;
    public UIButton btnApply;

    [HideInInspector]
    public ClubInfoBean clubInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubInfo = data.mDataBase as ClubInfoBean;

        // The rank is used directly as the index into RankingNumIcon.
        if (clubInfo.rank <= 3)
        {
            lblRank.gameObject.SetActive(false);
            imgRankBg.gameObject.SetActive(true);

            imgRankIcon.SetImage(CommonDefine.RankingNumIcon[clubInfo.rank]);
        }
        else
        {
            lblRank.gameObject.SetActive(true);
            imgRankBg.gameObject.SetActive(false);
            lblRank.text = clubInfo.rank.ToString();
        }


        lblRank.text = clubInfo.rank.ToString();
        lblName.text = clubInfo.clubName.ToString();
        lblLevel.text = string.Format("Lv.{0}", clubInfo.lv);
        lblMemberCount.text = string.Format("{0}/{1}", clubInfo.memberNum, clubInfo.maxMemberNum);
        // Exact equality with the maximum marks the club as full.
        lblMemberCount.color = clubInfo.memberNum == clubInfo.maxMemberNum ? CommonDefine.insufficientColor : CommonDefine.sufficientColor;

        // The level requirement label is hidden only for condition 3.
        lblLimitLev.gameObject.SetActive(clubInfo.clubLimitJoinBean.limitCond != 3);
        lblLimitLev.text = string.Format(StormLocalization.Get("Level{0}"), clubInfo.clubLimitJoinBean.limitLv);
        vipCtrl.SetVIP(clubInfo.clubLimitJoinBean.limitVip);

        // Condition 1 allows direct join, 2 needs an application and 3 forbids entry. For any
        // other value the hint text and both buttons keep their previous state.
        switch (clubInfo.clubLimitJoinBean.limitCond)
        {
            case 2:
                lblLimitInfo.text = StormLocalization.Get("NEED_APPLY");
                btnJoin.gameObject.SetActive(false);
                btnApply.gameObject.SetActive(clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
                break;
            case 1:
                lblLimitInfo.text = StormLocalization.Get("ALLOW_ANYONE_ENTER");
                btnJoin.gameObject.SetActive(clubInfo.memberNum != clubInfo.maxMemberNum && clubInfo.isApply == 0);
                btnApply.gameObject.SetActive(false);
                break;
            case 3:
                lblLimitInfo.text = StormLocalization.Get("FORBIDDEN_ANYONE_ENTER");
                btnJoin.gameObject.SetActive(false);
                btnApply.gameObject.SetActive(false);
                break;
        }
        objStatus.SetActive(false);
        objAlreadyApply.SetActive(false);
        // A full club takes priority, so the applied mark stays hidden even when isApply is 1.
        if (clubInfo.memberNum == clubInfo.maxMemberNum)
        {
            objStatus.SetActive(true);
        }
        else if (clubInfo.isApply == 1)
        {
            objAlreadyApply.SetActive(true);
        }
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // With DontRequireReceiver, a handler without a matching method is ignored silently.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OnApplyOrJoinBtnClicked()
    {
        if (clubInfo != null)
        {
            // Both the join and apply buttons end up here, so the server decides between direct
            // join and application.
            ClubCGMessage.CG_Join_Club(clubInfo.id);
        }
    }
}
