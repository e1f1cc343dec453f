/*
 * Grid item for one member's fragment donation request: it shows the requester, their message, how
 * many of that fragment the local player owns and the progress toward the fragment's donation
 * target, and decides which of the donate button and two tips to show. Clicking donate sends an
 * answer for the requester once the player owns a fragment and has donations left today.
 */
using UnityEngine;

public class ClubDonationItem : UISuperGridItemCtrl 
{
	public UISlider donationPlanSlider;
	public UILabel donationSliderValue;
	public UILabel roleName;
	public UILabel lblCurOwnCount;
	public UILabel lblLeaveMessage;
	public HeroPortraitCtrl heroIcon;
	public UISprite heroDebrisFlag;
	public GameObject debrisNotEnoughTip;
	public GameObject alreadyDonationTip;
	public GameObject donationBtn;

	private DonateRequestInfo donationRequestInfo;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		donationRequestInfo = (DonateRequestInfo)data.mDataBase;

		HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate (donationRequestInfo.chipId/100);
		// Both templates must exist; a missing one logs an error and leaves the item's labels as
		// they were.
		if (heroTemplateVO == null) 
		{
			Debug.LogError (donationRequestInfo.chipId/100 + "is not in HeroTemplateVO!");
			return ;
		}
		
		HeroFragmentTemplateVO heroFragmentTemplateVO = StaticDataCenter.GetHeroFragmentTemplate (donationRequestInfo.chipId);
		if (heroFragmentTemplateVO == null)
		{
			Debug.LogError (donationRequestInfo.chipId + "is not in HeroFragmentTemplateVO!");
			return;
		}
		heroIcon.SetPortrait (heroTemplateVO.heroID, heroTemplateVO.piture,
		                      heroTemplateVO.heroType, heroTemplateVO.campType,
		                      heroTemplateVO.star, heroTemplateVO.reincarnation == 1);
		heroDebrisFlag.spriteName = MUtils.GetFragmentQualityBgName ();
		lblCurOwnCount.text = donationRequestInfo.chipNum.ToString ();
		debrisNotEnoughTip.SetActive (donationRequestInfo.chipNum < 1);
		lblLeaveMessage.text = donationRequestInfo.message;
		roleName.text = donationRequestInfo.requestName;
		donationSliderValue.text = string.Format ("{0}/{1}", donationRequestInfo.donate, heroFragmentTemplateVO.Donation);
		// The float cast keeps the fraction: 3 donated of a target of 10 gives 0.3 and the label
		// 3/10.
		donationPlanSlider.value = (float)donationRequestInfo.donate / heroFragmentTemplateVO.Donation;

		// The player's own request shows as "me" with no button or tips, overriding the tip set
		// above.
		if (donationRequestInfo.requestUid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
		{
			roleName.text = StormLocalization.Get ("Id_General_Me");
			donationBtn.SetActive (false);
			debrisNotEnoughTip.SetActive (false);
			alreadyDonationTip.SetActive (false);
		} 
		else 
		{
			// Status 0 with at least one fragment owned shows the button, status 0 with none shows
			// the not-enough tip, and status 1 shows the already-donated tip; any other status
			// shows none of them.
			donationBtn.SetActive (donationRequestInfo.status == 0 && donationRequestInfo.chipNum > 0);
			alreadyDonationTip.SetActive (donationRequestInfo.status == 1);
			debrisNotEnoughTip.SetActive (donationRequestInfo.status == 0 && donationRequestInfo.chipNum < 1);
		}
	}

	public void OnDonationBtnClick()
	{
		// Owning no fragment does nothing and shows no tip.
		if (donationRequestInfo.chipNum > 0)
		{
			if(ClubDataCenter.todayDonationCount > 0)
			{
				ClubCGMessage.CG_Answer_Donate (donationRequestInfo.requestUid);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get ("Club_Donation_DonationCountNotEnough"));
			}
		}
	}
}
