/*
 * Grid row for one invitable friend, showing the name, the per-invite reward from template 1 and a
 * check toggle. Toggle changes are written back into the shared invite list, then the parent popup
 * is asked to recount totals.
 */
using System;
using UnityEngine;

public class FBInviteFriendItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblFBName;

	public UIToggle btnFBCheck;

	public UILabel lblPhysicalNum;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		FBInvite fBInvite = (FBInvite)data.mDataBase;
		this.lblFBName.text = fBInvite.fbName;
		// The label uses the template's fixed amount, not this row's physicalNum, which the popup
		// sums instead.
		this.lblPhysicalNum.text = "+" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).oneInvitationGiveNum;
		this.btnFBCheck.Set(fBInvite.isCheck, true);
	}

	public void UpdateState(bool checkState)
	{
		this.btnFBCheck.Set(checkState, true);
	}

	public void OnFBFriendCheck()
	{
		if (FBInviteDataCenter.fbInviteNoList.Count >= 0 && this.nDataIndex <= FBInviteDataCenter.fbInviteNoList.Count)
		{
			FBInviteDataCenter.fbInviteNoList[this.nDataIndex].isCheck = this.btnFBCheck.value;
		}
		base.GetComponentInParent<FBInviteFriendPopUIPanel>().UpdateCheckAllState();
	}
}
