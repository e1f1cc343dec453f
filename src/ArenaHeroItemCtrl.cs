using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One hero cell of an arena line-up.
/// </summary>
public class ArenaHeroItemCtrl : MonoBehaviour
{
    /// <summary>
    /// The hero the cell shows; the PVP strong-hero red point on the cell looks for it.
    /// </summary>
    public HeroData heroData;

    public HeroPortraitCtrl heroPortrait;

    /// <summary>
    /// Shows a hero of another player's line-up: the template's stars, the given power, the trait
    /// level as the advance level, and the level.
    /// </summary>
    public void SetData(List<HeroSkin> skinList, HeroTemplateVO vo, int lv, int traitLv, long fightPower)
    {
        heroPortrait.SetPortrait(skinList, vo, vo.star, fightPower, traitLv, lv);
    }
}
