/*
 * Shows one city slot on the war battlefield: a name, its stars, a city sprite and a fire effect
 * chosen by the star count. Empty slots use a localized empty-city name. The slot index is kept so
 * that a click opens the city info panel for it.
 */
using UnityEngine;

public class ClubWarBattleFieldMemberCtrl : MonoBehaviour
{
    public UILabel playerNameLabel;
    public ClubWarStarCtrl starCtrl;
    public UISprite citySprite;
    public GameObject bigFireObj;
    public GameObject littleFireObj;
    private int myIndex;

    private static string[] citySpriteNames = new string[] { "city_01", "city_02", "city_03" };
    private ClubFightMemberInfo myInfo;

    public void SetData(ClubFightMemberInfo info, int index)
    {
        SetData(info.Name, info.star, index);
    }

    public void SetData(int star, int index)
    {
        SetData(StormLocalization.Get("ClubWarMainBattlePanel_EmptyCity"), star, index);
    }

    private void SetData(string cityName, int star, int index)
    {
        myIndex = index;
        playerNameLabel.text = cityName;
        starCtrl.SetStar(star);
        bigFireObj.SetActive(false);
        littleFireObj.SetActive(false);

        // Star 0 uses city_01 with no fire, 1 or 2 uses city_02 with the big fire, and 3 or more
        // uses city_03 with the little fire.
        if (star == 0)
        {
            citySprite.spriteName = citySpriteNames[0];
        }
        else if (star < 3)
        {
            bigFireObj.SetActive(true);
            littleFireObj.SetActive(false);
            citySprite.spriteName = citySpriteNames[1];
        }
        else
        {
            bigFireObj.SetActive(false);
            littleFireObj.SetActive(true);
            citySprite.spriteName = citySpriteNames[2];
        }

        citySprite.MakePixelPerfect();
    }

    public void OnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarCityInfoPanel", myIndex);
    }
}
