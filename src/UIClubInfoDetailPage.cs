using UnityEngine;

/// <summary>
/// Detail tab of the club info panel: the club's name, level, rank, members, leader and
/// contribution, redrawn whenever the club's info arrives while the tab is open, and the club's
/// affiche, with an edit button for a job allowed to change it (JobTemplateVO.notice).
/// </summary>
public class UIClubInfoDetailPage : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel rankLabel;
    public UILabel memberLabel;
    public UILabel leaderLabel;
    public UILabel contributeLabel;
    public UILabel afficheLabel;
    public GameObject editAfficheBtn;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_NOTICE_INFO, UpdateAffiche, true);
    }

    public void CloseThisPanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_NOTICE_INFO, UpdateAffiche);
        gameObject.SetActive(false);
    }

    void UpdateClubInfo(params object[] paras)
    {
        MyClubInfoBean info = ClubDataCenter.clubInfo;
        if (info == null)
        {
            return;
        }
        nameLabel.text = info.clubName;
        lvLabel.text = info.lv.ToString();
        rankLabel.text = info.rank.ToString();
        memberLabel.text = info.memberNum + "/" + info.maxMemberNum;
        leaderLabel.text = info.leadName;
        contributeLabel.text = info.clubContribute.ToString();
    }

    void UpdateAffiche(params object[] paras)
    {
        string affiche = ClubDataCenter.noticeInfo.affiche;
        afficheLabel.text = string.IsNullOrEmpty(affiche) ? StormLocalization.Get("ClubAffiche_Default") : affiche;
        editAfficheBtn.SetActive(ClubDataCenter.myJobTempData.notice == 1);
    }

    public void OnEditAfficheBtnClick()
    {
        ClubInputNoticePanel.panelCloseCallback = () => UpdateAffiche();
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubInputNoticePanel);
    }
}
