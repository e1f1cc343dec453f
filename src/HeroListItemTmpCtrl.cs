/*
 * Fills a grid cell from either a HeroData or a HeroDebrisData and shows base values: level 1, no
 * stars and, for heroes only, an estimated power.
 */
using System;
using UnityEngine;

public class HeroListItemTmpCtrl : UISuperGridItemCtrl
{
    public HeroData                     heroData;
    public HeroPortraitCtrl             portrait;
	
    public UILabel						labelLevel;
	public UILabel						labelName;
	public UILabel						powerValue;
	
	public HeroStarQualityCtrl			stars;

	public HeroDebrisData				heroFragData;
	
	public override void SetInfo(UISuperGridItemInfo _data)
	{
		// This compares exact types, so any other type, including a subclass, leaves the cell
		// unchanged.
		if (_data.mDataBase.GetType() == typeof(HeroData))
        {
            heroData = (HeroData)_data.mDataBase;
            HeroTemplateVO heroTmpl = heroData.heroTmpl;
            if (heroTmpl == null)
            {
                return;
            }
            
            // Power is the square root of attack times (5*armor + 5*magicResistance + hp),
            // truncated; e.g. 100, 10, 10 and 1000 give sqrt(110000) ≈ 331.66, shown as 331.
            int attack = (int)System.Math.Sqrt(heroTmpl.attack * (heroTmpl.armor * 5 + heroTmpl.magicResistance * 5 + heroTmpl.hp));

            powerValue.gameObject.SetActive(true);
            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(heroTmpl.star) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
            powerValue.text = "" + attack;
            portrait.SetPortrait(heroData.heroServerData.skinList, heroTmpl, 0, 0);
            stars.SetStar(0);
        }
		else if (_data.mDataBase.GetType() == typeof(HeroDebrisData))
		{
		    heroFragData = (HeroDebrisData)_data.mDataBase;
		    HeroFragmentTemplateVO heroFragTmpl = heroFragData.heroDebrisTmpl;
            if (heroFragTmpl == null)
            {
                return;
            }

		    // Fragments have no power estimate, so the label is hidden here, and the hero branch
		    // turns it back on.
		    powerValue.gameObject.SetActive(false);
            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroFragTmpl.nameID) + "[-]";
            portrait.SetPortrait(heroFragTmpl.heroID, heroFragTmpl.piture, heroFragTmpl.heroType, 0, 0, false);
            stars.SetStar(0);
		}
	}
}
