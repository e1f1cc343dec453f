/*
 * Fills one cell of the hero list from the HeroData carried in the grid item info, drawing the
 * hero's portrait and toggling a selection mark; each refresh starts the cell unselected.
 */
using UnityEngine;

public class MysteryLandChooseHeroItemCtrl : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroPortrait;
    public UILabel strengthLabel;
    public GameObject selectedMark;

    [HideInInspector]
    public HeroData heroData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.heroData = (HeroData)data.mDataBase;

        heroPortrait.SetPortrait(this.heroData.heroServerData.skinList, this.heroData.heroTmpl, this.heroData.heroTmpl.star);

        SetSelectedState(false);
    }

    public override void SetSelectedState(bool tf)
    {
        selectedMark.SetActive(tf);
    }
}
