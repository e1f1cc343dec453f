/*
 * Page that lists gifts received from friends and offers claiming them. Opening shows the page,
 * sends a show-draw-data message and requests the claimable list with UpdatePhysicalGetUI as
 * callback; closing hides it and removes that callback. Each update rebinds the grid, shows
 * today's claims against dayMaxNum and sets the claim button.
 */
using UnityEngine;

public class FBInvitePhysicalGetUIPanel : MonoBehaviour
{
	public UISuperGrid getPhysicalGrid;

	public GameObject getPhysicalItem;

	public UILabel lblGetPhysicalNum;

	public GameObject btnPhysicalGet;

	public GameObject btnPhysicalGetNo;

	public void OpenThisPanel()
	{
		base.gameObject.SetActive(true);
		FriendCGMessage.CG_Show_Draw_Data(true);
		DynamicDataCenter.RequestData(EmDataType.FBInvitation_CanGetPhysicFriendList, new DynamicDataCenter.DataReceiveDelegate(this.UpdatePhysicalGetUI), true);
	}

	public void CloseThisPanel()
	{
		base.gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.FBInvitation_CanGetPhysicFriendList, new DynamicDataCenter.DataReceiveDelegate(this.UpdatePhysicalGetUI));
	}

	private void UpdatePhysicalGetUI(params object[] obj)
	{
		this.getPhysicalGrid.SetInfoList<FBFriendPhysicalTempVO>(FBInviteDataCenter.fbFriendPhysicalGetList, this.getPhysicalItem, false, false);
		this.lblGetPhysicalNum.text = FBInviteDataCenter.physicalGet.ToString() + "/" + FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum;
		this.CheckGetButtonState();
	}

	public void CheckGetButtonState()
	{
		bool canGet = false;
		// The button is enabled if any row is still pending, unless the daily cap below is
		// reached.
		for (int i = 0; i < FBInviteDataCenter.fbFriendPhysicalGetList.Count; i++)
		{
			if (!FBInviteDataCenter.fbFriendPhysicalGetList[i].isComplete)
			{
				canGet = true;
			}
		}
		// Example: with 10 claimed and dayMaxNum 10, the button stays disabled even when rows are
		// pending.
		if (FBInviteDataCenter.physicalGet >= FBInvitationTemplateVODataCenter.GetTemplateVO(1, true).dayMaxNum)
		{
			canGet = false;
		}
		this.btnPhysicalGet.SetActive(canGet);
		this.btnPhysicalGetNo.SetActive(!canGet);
	}

	public void OnGetPhysicalBtnClicked()
	{
		FBInviteDataCenter.FBPhysicalGet();
	}
}
