/*
 * Fills one recruit result cell from a hero template: portrait image, type icon from heroType % 10
 * and name. Both the background and the name colour are fixed at quality 0.
 */
using UnityEngine;

public class UIRecruitResultHero : MonoBehaviour {

    public UIImageCtrl icon;
    public UISprite bg;
    public UISprite type;
    public UILabel namelabel;

    public void SetData(HeroData data, bool showTexture = true)
    {
        if (data == null || data.heroTmpl == null)
        {
            // Null data or a null template leaves the previous display untouched.
            return;
        }
        HeroTemplateVO vo = data.heroTmpl;

        icon.SetImage(vo.piture);

        MUtils.GetHeroTypeIconName(vo.heroType % 10, type); // 类型图片

        bg.spriteName = MUtils.GetQualityBgName(0, false); // 背景

        namelabel.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(vo.nameType) + "[-]";
    }
}
