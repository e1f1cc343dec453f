/*
 * Lets the user pick a club member to receive an item. Opening with a count and a long key
 * subscribes UpdateClubMemberGridUI to the member-list callback and requests the list. The
 * callback fills the grid, and clicking a member sends the key, count and that member's uid, then
 * closes the panel.
 */
using UnityEngine;

public class ClubAssignTheTreasurePanel : UIPanelCtrlBase
{
    /**会员显示*/
    public UISuperGrid allClubMemberGrid;
    /** 会员条目预设件*/
    public GameObject prefabMemberItem;

    private int count;
    private long key;

    protected override void _OnOpen(params object[] obj)
    {
        // Anything but exactly two arguments leaves count and key unset and requests nothing. The
        // unboxing casts below need a boxed int and a boxed long, or they throw.
        if (obj.Length != 2)
        {
            return;
        }

        count = (int)obj[0];
        key = (long)obj[1];
       
        ClubDataCenter.clubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestClubMemberLstInfo();
    }

    private void UpdateClubMemberGridUI(params object[] obj)
    {
        // Without a member list the grid keeps whatever it showed before.
        if (null == ClubDataCenter.myClubMemberList)
        {
            return;
        }
        allClubMemberGrid.SetInfoList(ClubDataCenter.myClubMemberList, prefabMemberItem);
        allClubMemberGrid.SetCallBackFunction(gameObject, "OnClubMemberItemClicked");
    }

    public void OnClubMemberItemClicked(ClubMemberItemCtrl ctrl)
    {
        if (null != ctrl && null != ctrl.clubMemberInfo)
        {
            // CurSellCount is set to the same count that goes into the send request.
            ClubBossDataCenter.CurSellCount = count;
            ClubbossCGMessage.CG_ClubBoss_Send_Item(key, count, ctrl.clubMemberInfo.uid);
            CloseClick();
        }
    }


    protected override void _OnClose()
    {
        base._OnClose();
        // Unsubscribing here stops a later member-list reply from reaching a closed panel.
        ClubDataCenter.clubMemberReceivedCallBack -= UpdateClubMemberGridUI;
    }
}
