/*
 * Panel shown for fragments received from donations: the first open argument carries the donor
 * names, the chip id and the donated count, which fill the name grid, the hero portrait and a
 * progress bar toward the fragment's donation target. Closing the panel, including through the
 * thank button, sends an acknowledgement message.
 */
using UnityEngine;

public class ClubDonationReceivedDebrisPanel : UIPanelCtrlBase 
{
	public UISuperGrid receiveGrid;
	public GameObject receiveItem;
	public HeroPortraitCtrl heroCtrl;
	public UILabel heroDebrisName;
	public UISprite heroDebrisFlag;
	public UISlider receiveSlider;
	public UILabel lblSliderValue;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		if (obj.Length < 1)
		{
			return;
		}

		// The item template is switched on only while the grid is built from it, then hidden again
		// so the template itself stays out of view.
		receiveItem.SetActive (true);
		GC_Show_GetChipData_Msg msg = (GC_Show_GetChipData_Msg)obj[0];
		receiveGrid.SetInfoList (msg.nameList, receiveItem);
		receiveItem.SetActive (false);
		InitInterfaceData (msg);
	}

	private void InitInterfaceData(GC_Show_GetChipData_Msg msg)
	{
		HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate (msg.chipId / 100);
		heroDebrisName.text = StormLocalization.Get (heroTemplateVO.nameType);
		heroCtrl.SetPortrait (heroTemplateVO.heroID, heroTemplateVO.piture, 
		                      heroTemplateVO.heroType, heroTemplateVO.campType, 
		                      heroTemplateVO.star, heroTemplateVO.reincarnation == 1);
		heroDebrisFlag.spriteName = MUtils.GetFragmentQualityBgName ();
		HeroFragmentTemplateVO heroFragmentTemplateVO = StaticDataCenter.GetHeroFragmentTemplate (msg.chipId);
		receiveSlider.value = (float)msg.donate / heroFragmentTemplateVO.Donation;
		lblSliderValue.text = string.Format ("{0}/{1}", msg.donate, heroFragmentTemplateVO.Donation);
	}

	protected override void _OnClose ()
	{
		base._OnClose ();

		ClubCGMessage.CG_Acknowledge ();
	}

	public void OnThankBtnClick()
	{
		CloseClick ();
	}
}
