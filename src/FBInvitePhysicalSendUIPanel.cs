/*
 * Page for sending gifts to friends, with a layout that depends on FBInviteDataCenter.isBind. When
 * unbound it shows the bind prompt. When bound it shows the upper invite area and fetches the
 * friend list from the server with UpdatePhysicalSendPanel as callback, which fills the grid,
 * swaps to the lower invite area when friends exist and sets the send button. Sending to all and
 * binding also go through the data center, with callbacks into this page.
 */
using System;
using UnityEngine;

public class FBInvitePhysicalSendUIPanel : MonoBehaviour
{
	public UISuperGrid sendPhyysicalGrid;

	public GameObject sendPhysicalItem;

	public UILabel lblsendPhysicalNum;

	public GameObject bindObj;

	public GameObject inviteObjUp;

	public GameObject inviteObjDown;

	public GameObject btnPhysicalSend;

	public GameObject btnPhysicalSendNo;

	public void OpenThisPanel()
	{
		this.bindObj.SetActive(!FBInviteDataCenter.isBind);
		this.inviteObjUp.SetActive(FBInviteDataCenter.isBind);
		base.gameObject.SetActive(true);
		if (FBInviteDataCenter.isBind)
		{
			FBInviteDataCenter.FBFriendFromServer(new FBInviteDataCenter.voidfunc(this.UpdatePhysicalSendPanel));
		}
		// The send button stays disabled until a friend-list reply runs CheckSendButtonState.
		this.btnPhysicalSend.SetActive(false);
		this.btnPhysicalSendNo.SetActive(true);
		this.lblsendPhysicalNum.text = FBInviteDataCenter.physicalSend.ToString() + "/" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum1;
	}

	public void CloseThisPanel()
	{
		base.gameObject.SetActive(false);
	}

	public void UpdatePhysicalSendPanel(string message)
	{
		this.inviteObjDown.SetActive(FBInviteDataCenter.fbFriendPhysicalSendList.Count > 0);
		// Reads the state just set, so exactly one invite area shows: with 3 friends the lower
		// one, with none the upper.
		this.inviteObjUp.SetActive(!this.inviteObjDown.activeSelf);
		this.sendPhyysicalGrid.SetInfoList<FBFriendPhysicalTempVO>(FBInviteDataCenter.fbFriendPhysicalSendList, this.sendPhysicalItem, false, false);
		this.lblsendPhysicalNum.text = FBInviteDataCenter.physicalSend.ToString() + "/" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum1;
		this.CheckSendButtonState();
	}

	public void CheckSendButtonState()
	{
		bool canSend = false;
		for (int i = 0; i < FBInviteDataCenter.fbFriendPhysicalSendList.Count; i++)
		{
			if (!FBInviteDataCenter.fbFriendPhysicalSendList[i].isComplete)
			{
				canSend = true;
			}
		}
		// Uses dayMaxNum1, a cap separate from the get page's dayMaxNum. Example: 5 sent with
		// dayMaxNum1 5 disables sending.
		if (FBInviteDataCenter.physicalSend >= FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum1)
		{
			canSend = false;
		}
		this.btnPhysicalSend.SetActive(canSend);
		this.btnPhysicalSendNo.SetActive(!canSend);
	}

	public void OnSendPhysicalBtnClicked()
	{
		FBInviteDataCenter.FBPhysicalSendAll(new FBInviteDataCenter.voidfunc(this.UpdatePhysicalSendPanel));
	}

	public void OnFBInviteFriendBtnClicked()
	{
		// Example: with friendMaxNum 50 and 50 friends already invited, a limit toast shows
		// instead of the popup.
		if (FBInviteDataCenter.fbInviteHasList.Count < FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).friendMaxNum)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/FBInvite_popUIpanel", new object[0]);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Facebook_invite_upper_limit"), true, "ffffff");
		}
	}

	public void OnFBBindBtnClicked()
	{
		FBInviteDataCenter.FBGetMyInfo(new FBInviteDataCenter.voidfunc(this.BindSuccess));
	}

	public void BindSuccess(string message)
	{
		Debug.Log("FBBindCallback:" + message);
		// Switches to the bound layout but does not fetch the friend list here.
		this.bindObj.SetActive(false);
		this.inviteObjUp.SetActive(true);
		this.inviteObjDown.SetActive(false);
	}
}
