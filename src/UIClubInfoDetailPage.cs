using UnityEngine;

/// <summary>
/// Detail tab of the club info panel: the club's name, level, rank, members, leader and
/// contribution, redrawn whenever the club's info arrives while the tab is open.
/// </summary>
public class UIClubInfoDetailPage : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel rankLabel;
    public UILabel memberLabel;
    public UILabel leaderLabel;
    public UILabel contributeLabel;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo, true);
    }

    public void CloseThisPanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubInfo);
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
}
