/*
 * Shows a hero's name coloured by its star count and, when a star widget is assigned, the stars.
 * Null data or a null template leaves both unchanged.
 */
using UnityEngine;

public class UIRecruitShowHero : MonoBehaviour {

    public UILabel namelabel;
    public HeroStarQualityCtrl starQuality;


    public void SetData(HeroData data, bool showTexture = true)
    {
        if (data == null || data.heroTmpl == null)
        {
            return;
        }
        HeroTemplateVO vo = data.heroTmpl;
        namelabel.text = MUtils.GetHeroQualityColor(vo.star) + StormLocalization.Get(vo.nameType) + "[-]";
        if (starQuality != null)
        {
            starQuality.SetStar(vo.star);
        }
        
    }


}
