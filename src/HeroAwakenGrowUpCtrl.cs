/*
 * Fills awakening growth text from a GrowupAwakenVO: two localized prompts are written, then the
 * scroll view is reset.
 */
using UnityEngine;

public class HeroAwakenGrowUpCtrl : MonoBehaviour {
    public UILabel qualityDescLabel;
    public UILabel attackLabel;
    public UILabel hpLabel;
    public UILabel pdefLabel;
    public UILabel mdefLabel;
    public UILabel skillDescLabel;
    public UIScrollView dragScrollView;

    public void SetData(GrowupAwakenVO tmpl) 
    {
        HeroTemplateVO hero = HeroTemplateVODataCenter.GetTemplateVO(tmpl.heroID,true);
        if (hero == null)
            return;

        // Labels are written only when both the hero and its reincarnationhero template exist;
        // otherwise they keep their previous text.
        HeroTemplateVO targetHero = HeroTemplateVODataCenter.GetTemplateVO(hero.reincarnationhero,true);
        if (targetHero == null)
            return;

        qualityDescLabel.text = StormLocalization.Get(tmpl.prompt1);
        skillDescLabel.text = StormLocalization.Get(tmpl.prompt3);
        dragScrollView.ResetPosition();
    }
}
