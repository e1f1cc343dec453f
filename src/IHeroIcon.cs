/*
 * Holds a hero icon's display data, and sorts it with owned heroes first. Owned heroes sort by
 * star, highest first, then by getHeroIndex, highest first; heroes not owned sort by star, lowest
 * first. HeroIconItemCtrl binds one such record to a grid cell's image, ownership mask, quality
 * background, new-hero marker and selection marker.
 */
using UnityEngine;
using System;

public class HeroIconData : System.IComparable
{
    public int heroPic;
    public bool isRoleHave;
    public int heroGrade;
    public int heroStar;
    public int getHeroIndex = -1;
    public int heroID;
    public bool isGoldPurpleHero;
    public bool isNewGained;

    public int CompareTo(object obj)
    {
        HeroIconData heroIconData = (HeroIconData)obj;
        // A null argument casts to null and sorts this item after it.
        if (heroIconData == null)
        {
            return 1;
        }
        if (this.isRoleHave && !heroIconData.isRoleHave)
        {
            return -1;
        }
        if (!this.isRoleHave && heroIconData.isRoleHave)
        {
            return 1;
        }
        if (!this.isRoleHave && !heroIconData.isRoleHave)
        {
            return this.heroStar.CompareTo(heroIconData.heroStar);
        }
        if (this.heroStar != heroIconData.heroStar)
        {
            // Negated for descending order, e.g. owned 5-star against owned 3-star gives -1, so
            // the 5-star comes first.
            return -1 * this.heroStar.CompareTo(heroIconData.heroStar);
        }
        if (this.heroStar == heroIconData.heroStar)
        {
            return -1 * this.getHeroIndex.CompareTo(heroIconData.getHeroIndex);
        }
        return this.heroID.CompareTo(heroIconData.heroID);
    }
}

public class HeroIconItemCtrl : UISuperGridItemCtrl
{
    public HeroIconData heroData;
    public UIImageCtrl heroImg;
    public UISprite qualityBg;
    public GameObject heroNotHaveImg;
    public GameObject heroSelectedObj;
    public GameObject redpoint;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroData = data.mDataBase as HeroIconData;
        if (heroData != null)
        {
            heroImg.SetImage(heroData.heroPic);
            heroNotHaveImg.SetActive(!heroData.isRoleHave);
            heroSelectedObj.SetActive(data.bSelectedState);

            // Grade 0 or a missing background leaves the sprite as it was.
            if (heroData.heroGrade > 0 && qualityBg != null) 
            {
                qualityBg.spriteName = MUtils.GetQualityBgName(heroData.heroGrade, heroData.isGoldPurpleHero);
            }
            this.redpoint.SetActive(heroData.isNewGained);
        }
    }

    public override void SetSelectedState(bool tf)
    {
        // The marker is updated before the base class records the state.
        heroSelectedObj.SetActive(tf);
        base.SetSelectedState(tf);
    }
}
