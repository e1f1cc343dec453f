using UnityEngine;

/// <summary>
/// The helper heroes of a club battle castle (opened with the castle id by the castle's tap):
/// entering the castle asks for its helpers, and every helper update redraws the list.
/// </summary>
public class ClubFbHelpHeroPanel : UIPanelCtrlBase
{
    public UISuperGrid heroListGrid;
    public GameObject heroItemPrefab;

    private int castleId;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length > 0)
        {
            castleId = (int)obj[0];
        }
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, ShowHeroList, true);
        ClubBattleDataCenter.RequestEnterCastle(castleId);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, ShowHeroList);
    }

    void ShowHeroList(params object[] paras)
    {
        heroListGrid.SetInfoList(ClubBattleDataCenter.GetCastleHeroList(castleId), heroItemPrefab);
    }
}
