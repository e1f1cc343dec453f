using UnityEngine;

/// <summary>
/// Review tab of the club info panel: the players asking to join, listed while the tab is open.
/// </summary>
public class UIClubInfoCheckPage : MonoBehaviour
{
    public UISuperGrid applyGrid;
    public GameObject prefabApplyItem;

    public void OpenThisPanel()
    {
        // Subscribe before requesting so a reply that arrives at once is not missed.
        ClubDataCenter.applyClubMemberReceivedCallBack += UpdateApplyGridUI;
        ClubDataCenter.RequestApplyClubMemberInfo(false);
        gameObject.SetActive(true);
    }

    public void CloseThisPanel()
    {
        ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateApplyGridUI;
        gameObject.SetActive(false);
    }

    void UpdateApplyGridUI(params object[] obj)
    {
        if (ClubDataCenter.applyClubMemberList == null)
        {
            return;
        }
        applyGrid.SetInfoList(ClubDataCenter.applyClubMemberList, prefabApplyItem, false);
    }
}
