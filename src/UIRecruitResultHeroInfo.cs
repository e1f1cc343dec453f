/*
 * Looks up a hero template by id and writes its coloured name, star sprite and camp sprite into
 * whichever of the three widgets are assigned.
 */
using UnityEngine;

public class UIRecruitResultHeroInfo : MonoBehaviour {

    public UILabel heroNameValue;
    public UISprite heroStar;
    public UISprite heroCamp;

    public void SetInfo(int heroId)
    {
        HeroTemplateVO heroVo = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        if (heroNameValue != null)
        {
            heroNameValue.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroVo.nameType) + "[-]";
        }
        if (heroStar != null)
        {
            // Each sprite name is a prefix plus the number, e.g. star 5 gives "herostar_05".
            heroStar.spriteName = "herostar_0" + heroVo.star;
        }
        if (heroCamp != null)
        {
            heroCamp.spriteName = "herokind0" + heroVo.campType;
        }
    }
}
