/*
 * Grid item for one hero fragment the player can pick for donating: it reads a ChipInfo, finds the
 * hero template by the item id with its last two decimal digits dropped (12345 gives 123), and
 * fills the name, count and portrait.
 */
using UnityEngine;

public class ClubDonationChooseHeroItem : UISuperGridItemCtrl
{
	public UILabel heroName;
	public UILabel debrisCount;
	public UISprite fragmentGradeBg;
	public HeroPortraitCtrl heroCtrl;

	public ChipInfo debrisInfo;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		debrisInfo = (ChipInfo)data.mDataBase;

		HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate (debrisInfo.itemId/100);
		if (heroTemplateVO == null) 
		{
			Debug.LogError ("HeroFragmentTemplateVO not have" + debrisInfo.itemId);
			return;
		}

		debrisCount.text = debrisInfo.count.ToString ();
		// The name is wrapped in quality color 0 and closed by the [-] tag, which ends the color.
		heroName.text = string.Format ("{0}{1}[-]",MUtils.GetHeroQualityColor(0),StormLocalization.Get(heroTemplateVO.nameType));
		heroCtrl.SetPortrait (heroTemplateVO.heroID, heroTemplateVO.piture, 
		                      heroTemplateVO.heroType, heroTemplateVO.campType,
		                      heroTemplateVO.star, heroTemplateVO.reincarnation == 1);
		fragmentGradeBg.spriteName = MUtils.GetFragmentQualityBgName(0);
	}
}
