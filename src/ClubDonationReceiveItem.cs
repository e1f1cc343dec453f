/*
 * Grid item that sets its label to the string item data.
 */
using UnityEngine;

public class ClubDonationReceiveItem : UISuperGridItemCtrl 
{
	public UILabel lblReceive;

	private string receiveInfo = string.Empty;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		receiveInfo = (string)data.mDataBase;

		lblReceive.text = receiveInfo;
	}

}
