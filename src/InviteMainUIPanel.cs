/*
 * Hosts three invite pages under one tab control. Selecting a tab opens the page for that tab and
 * closes the other two, and closing the panel closes all three.
 */
using UnityEngine;
using FengBao.View;

public class InviteMainUIPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_INVITE_FRIEND_PAGE = 0;
    public const int TAB_INDEX_ACTIVE_FRIEND_PAGE = 1;
    public const int TAB_INDEX_ENTER_CODE_PAGE = 2;

    public UITabCtrl tabCtrl;
    public InviteFriendUIPage inviteFriendPage;
    public InviteActiveFriendUIPage activeFriendPage;
    public InviteEnterCodeUIPage enterCodePage;


    int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        // Resetting to -1 keeps a later selection of tab 0 from being dropped by the equality
        // check in OnTabSelected after the panel is reopened.
        curSelTab = -1;
        tabCtrl.SelectTab(0);
    }

    protected override void _OnClose()
    {
		inviteFriendPage.CloseThisPanel();
        activeFriendPage.CloseThisPanel();
		enterCodePage.CloseThisPanel();
    }

    public void OnTabSelected(int select)
    {
		// Reselecting the current tab is ignored, so the open page does not subscribe and request
		// its data a second time.
		if (curSelTab == select) {
				return;
		}
		curSelTab = select;
		
		if (curSelTab == -1) {
			inviteFriendPage.CloseThisPanel();
            activeFriendPage.CloseThisPanel();
            enterCodePage.CloseThisPanel();
		}
		
		if (curSelTab == TAB_INDEX_INVITE_FRIEND_PAGE) {
            inviteFriendPage.OpenThisPanel();
			activeFriendPage.CloseThisPanel();
			enterCodePage.CloseThisPanel();
		} else if (curSelTab == TAB_INDEX_ACTIVE_FRIEND_PAGE) {
			inviteFriendPage.CloseThisPanel();
            activeFriendPage.OpenThisPanel();
			enterCodePage.CloseThisPanel();
		} else if (curSelTab == TAB_INDEX_ENTER_CODE_PAGE) {
			inviteFriendPage.CloseThisPanel();
            activeFriendPage.CloseThisPanel();
			enterCodePage.OpenThisPanel();
		}
    }

}
