using System.Collections.Generic;
using UnityEngine;

public class ArenaHeroItemCtrl : MonoBehaviour
{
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
