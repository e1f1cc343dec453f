/*
 * Grid row for a friend who can be sent a gift. An empty fbName marks a placeholder slot that
 * shows an invite button and hides both status tips. Otherwise the row shows the name and a done
 * or pending tip following isComplete.
 */
using UnityEngine;

public class FBInvitePhysicalSendItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblFBName;

	public UILabel lblPhysicalNum;

	public UILabel lblPhysicalSendCompleteTip;

	public UISprite userHeader;

	public GameObject physicalNoSendTip;

	public GameObject inviteObj;

	public FBFriendPhysicalTempVO fbFriendPhysicalItemData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.fbFriendPhysicalItemData = (FBFriendPhysicalTempVO)data.mDataBase;
		this.lblPhysicalNum.text = "+" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneGiveNum;
		if (string.IsNullOrEmpty(this.fbFriendPhysicalItemData.fbName))
		{
			this.inviteObj.SetActive(true);
			this.lblFBName.text = string.Empty;
			this.lblPhysicalSendCompleteTip.gameObject.SetActive(false);
			this.physicalNoSendTip.SetActive(false);
		}
		else
		{
			this.inviteObj.SetActive(false);
			this.lblFBName.text = this.fbFriendPhysicalItemData.fbName;
			if (this.fbFriendPhysicalItemData.isComplete)
			{
				this.lblPhysicalSendCompleteTip.gameObject.SetActive(true);
				this.physicalNoSendTip.gameObject.SetActive(false);
			}
			else
			{
				this.lblPhysicalSendCompleteTip.gameObject.SetActive(false);
				this.physicalNoSendTip.gameObject.SetActive(true);
			}
		}
	}

	public void OnItemClick()
	{
	}

	public void OnInviteClick()
	{
		// Opens the invite popup with no arguments.
		UIPanelManagerLocal.instance.OpenPanel("City/FBInvite_popUIpanel", new object[0]);
	}

	/// <summary>
	/// Switches to the done look; the message is not used.
	/// </summary>
	public void SendSuccess(string msg)
	{
		this.lblPhysicalSendCompleteTip.gameObject.SetActive(true);
		this.physicalNoSendTip.gameObject.SetActive(false);
	}
}
