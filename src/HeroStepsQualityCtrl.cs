/*
 * Shows a hero's step level as a row of filled markers over a row of outline markers that shows
 * how many steps the hero can reach. The two SetStar overloads get that maximum either from
 * HeroDataCenter or by probing limit templates.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HeroStepsQualityCtrl : MonoBehaviour 
{
	public GameObject[] stars;
    public GameObject[] emptyStars;

	/// <summary>
	/// A step level above the marker count is clamped and written back to the bean itself, so the
	/// caller's data changes. The outline count comes from HeroDataCenter and is clamped the same
	/// way.
	/// </summary>
	public void SetStar(HeroAttributeBean heroData )
	{
        HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(heroData.heroId);
        if (templateVO == null)
            return;

		if (heroData.stepLv > stars.Length) {
			heroData.stepLv = (SafeInt)stars.Length;		
		}
		for(int i = 0 ; i < heroData.stepLv ; i++)
		{
		    stars [i].SetActive (true);
		}

		for(int i = (int)heroData.stepLv ; i < stars.Length ; i++)
		{
            stars[i].SetActive(false);
        }

        int lv = HeroDataCenter.GetHeroMaxStep(heroData.heroId);

        if (emptyStars.Length > 0)
        {
            if (lv > emptyStars.Length)
            {
                lv = emptyStars.Length;
            }
            for (int i = 0; i < lv; i++)
            {
                emptyStars[i].SetActive(true);
            }

            for (int i = lv; i < emptyStars.Length; i++)
            {
                emptyStars[i].SetActive(false);
            }
        }
	}

    /// <summary>
    /// Counts reachable steps by probing limit templates keyed star * 1000 + step * 100, upward
    /// from heroStep + 1, until one is missing. For star 5 and step 2, 5300 and 5400 are found and
    /// 5500 is missing, so offsetStep ends at 2 and four outlines show. The probe uses the
    /// unclamped step.
    /// </summary>
    public void SetStar(int heroId, int heroStep)
    {
        int offsetStep = 0;
        HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        if (templateVO == null)
            return;
        
        while(true)
        {
            var tmpl = heroLimitTemplateVODataCenter.GetTemplateVO(templateVO.star * 1000 + (heroStep + (++offsetStep)) * 100, false);
            if (tmpl == null)
            {
                offsetStep--;
                break;
            }
        }
     
        if (heroStep > stars.Length)
        {
            heroStep = stars.Length;
        }
        for (int i = 0; i < heroStep; i++)
        {
            stars[i].SetActive(true);
        }

        for (int i = heroStep; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }

        int lv = heroStep + offsetStep;

        if (emptyStars.Length > 0)
        {
            if (lv > emptyStars.Length)
            {
                lv = emptyStars.Length;
            }
            for (int i = 0; i < lv; i++)
            {
                emptyStars[i].SetActive(true);
            }

            for (int i = lv; i < emptyStars.Length; i++)
            {
                emptyStars[i].SetActive(false);
            }
        }
    }
}
