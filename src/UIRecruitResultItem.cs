/*
 * Grid cell for the recruit preview. SetInfo takes the HeroData from the grid item and keeps it in
 * heroData for click handlers to read, then shows the template's name and portrait.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitResultItem : UISuperGridItemCtrl {
    public HeroData heroData;
    public HeroPortraitCtrl heroPortrait;
    public UILabel nameLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A payload that is not HeroData sets heroData to null and leaves the cell's old display.
        heroData = data.mDataBase as HeroData;
       
        if (heroData == null)
        {
            return;
        }
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            return;
        }
        // Power is the integer part of sqrt(attack × (5·armor + 5·magicResistance + hp)). Example:
        // attack 100, armor 10, magicResistance 10, hp 1000 gives sqrt(110000) ≈ 331.7, so 331.
        int power = (int)System.Math.Sqrt(heroTmpl.attack * (heroTmpl.armor * 5 + heroTmpl.magicResistance * 5 + heroTmpl.hp));
        SetData(heroData.heroTmpl, 1, 0, power);
    }

    public void SetData(HeroTemplateVO heroTmpl, int lv, int stratum, long power)
    {
        if (heroTmpl == null)
        {
            return;
        }
        string name = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroTmpl.nameType) + "[-]";

        nameLabel.text = name;

        heroPortrait.SetPortrait(null, heroTmpl, stratum, 0L, 0, 0);
    }
}
