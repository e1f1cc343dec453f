/*
 * Panel for writing the message attached to a fragment donation request. It is opened with the
 * chip id as its first argument, titles itself with the hero name and the fragment's donation
 * target, and on submit replaces newlines, trims the text and cuts it to the configured character
 * limit. The request button sends the chip id and message, using a localized default when the text
 * is empty, then closes.
 */
using UnityEngine;

public class ClubDonationRequestInputPanel : UIPanelCtrlBase
{
	public UIInput requestInput;
	public UILabel lblRequestTitle;
	public UILabel lblInputTip;

	private string requestConst;
	private int requestDonationID;
	private int limitNum;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		if (obj.Length > 0)
		{
			requestDonationID = (int)obj [0];
		} 
		else 
		{
			Debug.LogError ("obj's length is wrong!");
		}

		InitInterfaceData ();
	}

	protected override void _OnClose ()
	{
		base._OnClose ();

		// Handlers are cleared on close because InitInterfaceData adds TruncateChatInput again on
		// each open.
		requestInput.onChange.Clear ();
		requestInput.onSubmit.Clear ();
	}

	private void InitInterfaceData()
	{
		limitNum = StaticDataCenter.GetClubConstVO ().DonationMessageNum;

		HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate (requestDonationID / 100);
		HeroFragmentTemplateVO heroFragmentTemplateVO = StaticDataCenter.GetHeroFragmentTemplate (requestDonationID);
		if (heroTemplateVO != null) 
		{
			lblRequestTitle.text = string.Format (StormLocalization.Get ("Club_Donation_RequestDebrisTitle"),
			                                      StormLocalization.Get (heroTemplateVO.nameType),
			                                      heroFragmentTemplateVO.Donation);
		}

		// The tip shows half the limit: a limit of 60 reads as 30.
		lblInputTip.text = string.Format (StormLocalization.Get ("Club_Donation_RequestMessageLimit"), limitNum / 2);
		requestInput.value = string.Empty;
		requestInput.defaultText = StormLocalization.Get ("Club_Donation_RequestMessageTip");
		EventDelegate.Add (requestInput.onSubmit, TruncateChatInput);
	}

	public void TruncateChatInput()
	{
		string inputString = requestInput.value;
		inputString = inputString.Replace ('\n', ' ');
		inputString = inputString.Trim ();
		if (MUtils.GetCharactorCount (inputString) > limitNum)
		{
			requestInput.value = MUtils.TruncateString (inputString, limitNum);
		}
	}

	public void OnRequestBtnClick()
	{
		string requestMessage = requestInput.value;
		requestMessage = requestMessage.Replace ('\n', ' ');
		requestMessage = requestMessage.Trim ();
		// The message is cleaned again here because it can be sent without a submit having
		// happened.
		if (string.IsNullOrEmpty (requestMessage))
		{
			requestMessage = StormLocalization.Get ("Club_Donation_DefaultMessage");
		}

		ClubCGMessage.CG_Request_Donate (requestDonationID, requestMessage);
		CloseClick ();
	}
}
