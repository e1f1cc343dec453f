/*
 * Grid row for a friend gift that can be claimed, showing the friend's name, the per-gift amount
 * from template 1 and a done or pending tip depending on isComplete. GetSuccess switches the row
 * to the done look without changing its data record.
 */
using UnityEngine;

public class FBInvitePhysicalGetItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblFBName;

	public UILabel lblPhysicalNum;

	public UILabel lblPhysicalGetCompleteTip;

	public GameObject physicalNoGetTip;

	public FBFriendPhysicalTempVO fbFriendPhysicalItemData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.fbFriendPhysicalItemData = (FBFriendPhysicalTempVO)data.mDataBase;
		this.lblFBName.text = this.fbFriendPhysicalItemData.fbName;
		this.lblPhysicalNum.text = "+" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneGiveNum;
		if (this.fbFriendPhysicalItemData.isComplete)
		{
			this.lblPhysicalGetCompleteTip.gameObject.SetActive(true);
			this.physicalNoGetTip.gameObject.SetActive(false);
		}
		else
		{
			this.lblPhysicalGetCompleteTip.gameObject.SetActive(false);
			this.physicalNoGetTip.gameObject.SetActive(true);
		}
	}

	public void OnItemClick()
	{
	}

	public void GetSuccess()
	{
		this.lblPhysicalGetCompleteTip.gameObject.SetActive(true);
		this.physicalNoGetTip.gameObject.SetActive(false);
	}
}
