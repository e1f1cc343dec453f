using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One hero of a hero list: its portrait with stars, level and power. As a grid item it shows an
/// ArenaHeroInfo (another player's hero, clicked by its key) or one of the player's own HeroData
/// (kept in heroData, which the strong-hero red point on the item reads).
/// </summary>
public class ArenaHeroItemCtrl : UISuperGridItemCtrl
{
    public HeroPortraitCtrl portrait;

    /// <summary>Key of the hero shown; 0 when none.</summary>
    [HideInInspector]
    public long mHeroKey;
    /// <summary>The player's own hero shown, or null for another player's hero.</summary>
    [HideInInspector]
    public HeroData heroData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        HeroData hero = data.mDataBase as HeroData;
        if (hero != null)
        {
            SetData(hero);
            return;
        }
        ArenaHeroInfo info = data.mDataBase as ArenaHeroInfo;
        if (info == null)
        {
            return;
        }
        heroData = null;
        mHeroKey = info.key;
        HeroTemplateVO vo = HeroTemplateVODataCenter.GetTemplateVO(info.heroId, true);
        if (vo != null)
        {
            ShowHero(info.skinList, vo, info.lv, info.traitLv, info.fightPower);
        }
    }

    public void SetData(HeroData data)
    {
        heroData = data;
        mHeroKey = data.heroServerData.key;
        ShowHero(data.heroServerData.skinList, data.heroTmpl, (int)data.heroServerData.lv, data.heroTmpl.star, data.heroServerData.fightPower);
    }

    /// <summary>A hero known by its template only, e.g. a contest player's lineup.</summary>
    public void SetData(List<HeroSkin> skinList, HeroTemplateVO vo, int lv, int traitLv, long fightPower)
    {
        heroData = null;
        mHeroKey = 0;
        ShowHero(skinList, vo, lv, traitLv, fightPower);
    }

    private void ShowHero(List<HeroSkin> skinList, HeroTemplateVO vo, int lv, int star, long fightPower)
    {
        gameObject.SetActive(true);
        portrait.SetPortrait(skinList, vo, star, fightPower, 0, lv);
    }
}
