/*
 * Shows one hero portrait in a city, with a gray mask over it when the hero's status is 1.
 */
using UnityEngine;

public class ClubWarCityHeroCtrl : MonoBehaviour
{
    public HeroPortraitCtrl heroCtrl;
    public GameObject grayMask;

    public void SetData(ClubFightCityHeroInfo heroInfo)
    {
        heroCtrl.SetPortrait(heroInfo.heroId, heroInfo.star, null);

        if(heroInfo.status == 1)
        {
            grayMask.SetActive(true);
        }
        else
        {
            grayMask.SetActive(false);
        }
    }
}
