/*
 * Preview tile for one recruitable hero or fragment. SetData resolves the hero template and sets
 * the star, image, camp and background sprites. PlayBackEffect chooses the special effects for
 * 5-star heroes and the back effect otherwise, and OnClick opens the attribute panel in hero or
 * fragment preview mode.
 */
using UnityEngine;

public class UIRecruitPreviewItem : MonoBehaviour
{
    public UIImageCtrl icon;
    public UISprite bg;
    public UISprite type;
    public UILabel namelabel;
    public UISprite fragmentBg;
    public UIParticleEffect backEffect;
    public UIParticleEffect[] spacialEffect;
    public UISprite star;

    HeroTemplateVO heroTmpl;

    public RecruitHeroInfo myInfo;

    private string starName = "herostar_0";

    public void SetData(RecruitHeroInfo info)
    {
        myInfo = info;

        heroTmpl = null;

        // Whole heroes use heroId directly and clear the fragment background. Fragments look up
        // heroId / 100, so 10203 maps to template 102, and get a quality background based on star.
        if (RecruitDataCenter.IsHero(info.isFragment))
        {
            heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(info.heroId, true);
            fragmentBg.spriteName = string.Empty;
        }
        else
        {
            heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(info.heroId/100, true);
            fragmentBg.spriteName = MUtils.GetFragmentQualityBgName(heroTmpl.star,false);
        }

        star.spriteName = starName + heroTmpl.star;

        icon.SetImage(heroTmpl.piture);
        MUtils.GetHeroCampIconName(heroTmpl.campType, type);
        bg.spriteName=MUtils.GetQualityBgName(8,false);
    }

    public void PlayBackEffect()
    {
        // Exactly 5 stars plays every special effect and stops the back effect. Any other star
        // count does the reverse.
        if (heroTmpl.star == 5)
        {
            PlaySpacial(true);
            backEffect.Stop(false);

        }
        else
        {
            PlaySpacial(false);
            backEffect.Play();
        }
    }

    public void PlaySpacial(bool state)
    {
        foreach (var item in spacialEffect)
        {
            if (state)
            {
                item.Play();
            }
            else
            {
                item.Stop(false);
            }
        }
    }

    void OnClick(UIRecruitPreviewItem itemCtrl)
    {
        // The clicked item's myInfo decides the panel mode, and heroId is passed unchanged even
        // for fragments.
        if (RecruitDataCenter.IsHero(itemCtrl.myInfo.isFragment))
        {
            UIPanelManagerGlobal.instance.OpenPanel(
                   "Global/HeroAttributePanel", 
                   (int)EmHeroAttriShowType.Preview, 
                   itemCtrl.myInfo.heroId);
        }
        else
        {
            UIPanelManagerGlobal.instance.OpenPanel(
                 "Global/HeroAttributePanel",
                 (int)EmHeroAttriShowType.Preview_Fragment,
                 itemCtrl.myInfo.heroId);
        }

    }
}
