/*
 * Lists club members in a grid. Opening subscribes to clubMemberReceivedCallBack before it
 * requests the member list, so the reply fills the grid, and closing unsubscribes. Clicking an
 * item stores that member as the selected one and requests that player's data by uid.
 */
using UnityEngine;

public class UIClubInfoMemberPage : MonoBehaviour
{
    public UISuperGrid allClubMemberGrid;
    public GameObject prefabMemberItem;

    public void OpenThisPanel()
    {
        ClubDataCenter.clubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestClubMemberLstInfo(false);
        gameObject.SetActive(true);
    }

    public void CloseThisPanel()
    {
        ClubDataCenter.clubMemberReceivedCallBack -= UpdateClubMemberGridUI;
        gameObject.SetActive(false);
    }

    void UpdateClubMemberGridUI(params object[] obj)
    {
        // With no member list yet, the grid keeps whatever it showed before.
        if (ClubDataCenter.myClubMemberList == null)
        {
            return;
        }
        allClubMemberGrid.SetInfoList(ClubDataCenter.myClubMemberList, prefabMemberItem, false);
        // The click handler is passed by its name as a string, so it must match
        // OnClubMemberItemClicked exactly.
        allClubMemberGrid.SetCallBackFunction(gameObject, "OnClubMemberItemClicked");
    }

    public void OnClubMemberItemClicked(ClubMemberItemCtrl ctrl)
    {
        if (ctrl != null && ctrl.clubMemberInfo != null)
        {
            // The selected member is stored before the request goes out, so it is already set when
            // the player data arrives.
            ClubDataCenter.curSelectedShowDetailMember = ctrl.clubMemberInfo;
            OtherPlayerDataCenter.RequireOtherPlayInfo(ctrl.clubMemberInfo.uid);
        }
    }
}
