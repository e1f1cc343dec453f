/*
 * Popup where the player picks friends to invite and sees the total reward of those picked. All
 * selection state lives in FBInviteDataCenter.fbInviteNoList, and rows write their isCheck flags
 * there. UpdateCheckAllState or OnBtnFBInviteCheckAll then recompute the "select all" toggle, the
 * summed physicalNum and which of the two invite buttons is active. Opening asks the SDK for the
 * friend list and redraws the grid on reply; closing clears that list.
 */
using System;
using System.Text;
using UnityEngine;

public class FBInviteFriendPopUIPanel : UIPanelCtrlBase
{
	public UISuperGrid fbFriendGrid;

	public UIToggle btnAllCheck;

	public GameObject btnInvite;

	public GameObject btnInviteNo;

	public UILabel lblInviteAwardPhysicalTip;

	public UILabel lblInviteAwardPhysical;

	public GameObject fbFriendItem;

	private bool isAllCheck;

	public int inviteGetPhysicalNum;

	protected override void _OnOpen(params object[] obj)
	{
		FBInviteDataCenter.FBFriendListFromSDK(new FBInviteDataCenter.voidfunc(this.UpdateFriendList));
		FBInvitationTemplateVO templateVO = FBInvitationTemplateVODataCenter.GetTemplateVO(1, true);
		this.lblInviteAwardPhysicalTip.text = string.Format(StormLocalization.Get("FBInvite_Success_Get_Physical"), templateVO.invitationSuccessNum);
		// Shows whatever total the field still holds until a recount runs.
		this.lblInviteAwardPhysical.text = "+" + this.inviteGetPhysicalNum;
	}

	protected override void _OnClose()
	{
		FBInviteDataCenter.ClearFBInviteList();
	}

	public void OnBtnFBInviteClick()
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < FBInviteDataCenter.fbInviteNoList.Count; i++)
		{
			if (FBInviteDataCenter.fbInviteNoList[i].isCheck)
			{
				stringBuilder.Append(FBInviteDataCenter.fbInviteNoList[i].fbId);
				stringBuilder.Append("|");
			}
		}
		// Drops the trailing separator, so checked ids a and b give "a|b"; with none checked, an
		// empty string is sent.
		if (stringBuilder.Length > 0)
		{
			stringBuilder.Remove(stringBuilder.Length - 1, 1);
		}
		FBInviteDataCenter.FaceBookInvite(stringBuilder.ToString(), new FBInviteDataCenter.voidfunc(this.FBInviteCallback));
	}

	public void FBInviteCallback(string message)
	{
		this.UpdateFriendList(message);
		this.UpdateCheckAllState();
	}

	public void OnBtnFBInviteCheckAll()
	{
		this.isAllCheck = this.btnAllCheck.value;
		this.inviteGetPhysicalNum = 0;
		// When the grid and list sizes differ, the total is left at 0 and the label is not
		// updated.
		if (this.fbFriendGrid.itemInfoCount != FBInviteDataCenter.fbInviteNoList.Count)
		{
			return;
		}
		for (int i = 0; i < FBInviteDataCenter.fbInviteNoList.Count; i++)
		{
			FBInviteDataCenter.fbInviteNoList[i].isCheck = this.isAllCheck;
			if (this.isAllCheck)
			{
				this.inviteGetPhysicalNum += FBInviteDataCenter.fbInviteNoList[i].physicalNum;
			}
		}
		// Rebinding the grid redraws each row's toggle from the updated flags.
		this.fbFriendGrid.SetInfoList<FBInvite>(FBInviteDataCenter.fbInviteNoList, this.fbFriendItem, false, false);
		this.lblInviteAwardPhysical.text = "+" + this.inviteGetPhysicalNum;
		this.UpdateInviteBtnState();
	}

	public void UpdateFriendList(string msg)
	{
		this.fbFriendGrid.SetInfoList<FBInvite>(FBInviteDataCenter.fbInviteNoList, this.fbFriendItem, false, false);
	}

	public void UpdateCheckAllState()
	{
		this.inviteGetPhysicalNum = 0;
		// An empty list never reads as all checked. Example: rows worth 5, 5 and 5 with two
		// checked give isAllCheck false and "+10".
		if (FBInviteDataCenter.fbInviteNoList.Count == 0)
		{
			this.isAllCheck = false;
		}
		else
		{
			this.isAllCheck = true;
		}
		for (int i = 0; i < FBInviteDataCenter.fbInviteNoList.Count; i++)
		{
			if (!FBInviteDataCenter.fbInviteNoList[i].isCheck)
			{
				this.isAllCheck = false;
			}
			else
			{
				this.inviteGetPhysicalNum += FBInviteDataCenter.fbInviteNoList[i].physicalNum;
			}
		}
		this.btnAllCheck.Set(this.isAllCheck, true);
		this.lblInviteAwardPhysical.text = "+" + this.inviteGetPhysicalNum;
		this.UpdateInviteBtnState();
	}

	public void UpdateInviteBtnState()
	{
		// A zero total, including a picked set worth nothing, shows the disabled variant.
		if (this.inviteGetPhysicalNum > 0)
		{
			this.btnInvite.gameObject.SetActive(true);
			this.btnInviteNo.gameObject.SetActive(false);
		}
		else
		{
			this.btnInvite.gameObject.SetActive(false);
			this.btnInviteNo.gameObject.SetActive(true);
		}
	}

	public void FBFriendGetCallback(string message)
	{
		this.UpdateFriendList(message);
	}

	public void OnHelpInfoBtnClick()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[]
		{
			StormLocalization.Get("FBInvitePopPanel_HelpInfo")
		});
	}
}
