/*
 * Two-tab container that shows the send page on tab 0 and the get page on tab 1, closing both when
 * the panel closes.
 */
using UnityEngine;

public class FBInviteMainUIPanel : UIPanelCtrlBase
{
	public const int TAB_INDEX_INVITE_FRIEND_PAGE = 0;

	public const int TAB_INDEX_PHYSICAL_GET_PAGE = 1;

	public UITabCtrl tabCtrl;

	public FBInvitePhysicalSendUIPanel physicalSendPage;

	public FBInvitePhysicalGetUIPanel physicalGetPage;

	private int curSelTab;

	protected override void _OnOpen(params object[] obj)
	{
		// Resetting to -1 lets the next OnTabSelected call for tab 0 pass the same-tab check after
		// a reopen.
		this.curSelTab = -1;
		this.tabCtrl.SelectTab(0);
	}

	protected override void _OnClose()
	{
		this.physicalSendPage.CloseThisPanel();
		this.physicalGetPage.CloseThisPanel();
	}

	public void OnTabSelected(int select)
	{
		// Selecting the current tab again is ignored, so its page is not reopened and its data not
		// requested again.
		if (this.curSelTab == select)
		{
			return;
		}
		this.curSelTab = select;
		if (this.curSelTab == -1)
		{
			this.physicalSendPage.CloseThisPanel();
			this.physicalGetPage.CloseThisPanel();
		}
		if (this.curSelTab == 0)
		{
			this.physicalSendPage.OpenThisPanel();
			this.physicalGetPage.CloseThisPanel();
		}
		else if (this.curSelTab == 1)
		{
			this.physicalSendPage.CloseThisPanel();
			this.physicalGetPage.OpenThisPanel();
		}
	}
}
