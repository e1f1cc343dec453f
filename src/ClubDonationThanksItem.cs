/*
 * Grid item that sets its label to the string item data.
 */
using UnityEngine;

public class ClubDonationThanksItem : UISuperGridItemCtrl 
{
	public UILabel lblThankInfo;

	private string thankInfo = string.Empty;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		thankInfo = (string)data.mDataBase;

		lblThankInfo.text = thankInfo;
	}
}
