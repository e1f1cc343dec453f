/*
 * Fills one grid cell from a HeroData item: icon, star sprite, level text, the suo marker and an
 * optional camp badge. It also ties the selected highlight to the grid's selection state.
 */
using UnityEngine;

public class HeroIconCtr : UISuperGridItemCtrl
{
    [HideInInspector]
    public HeroData hero;

    public UIIconCtrl icon;
    public UISprite star;
    public UILabel lv;
    public GameObject suo;
    public UISprite camp;
    public GameObject selected;

    string starName = "herostar_0";

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // If the item is not a HeroData, the cast gives null and the method returns before
        // touching any widget.
        hero = data.mDataBase as HeroData;

        if (hero == null)
        {
            return;
        }

        icon.SetInfoWithJudge(StormLocalization.Get(hero.heroTmpl.nameType), 0,
                hero.heroTmpl.piture, hero.heroTmpl.star);
        // The star sprite name is the prefix plus the star count, so 5 stars gives herostar_05.
        star.spriteName = starName + hero.heroTmpl.star;
        lv.text = hero.heroServerData.lv.ToString();

        // suo is shown whenever IsLock reports any type other than None.
        suo.SetActive(HeroDataCenter.IsLock(hero) != ItemInfo.HeroType.None);

        if (camp != null)
        {
            MUtils.GetHeroCampIconName(hero.heroTmpl.campType, camp);
        }
        // Every bind clears the highlight, and SetSelectedState turns it back on.
        selected.SetActive(false);
    }

    public override void SetSelectedState(bool tf)
    {
        base.SetSelectedState(tf);
        selected.SetActive(tf);
    }
}
