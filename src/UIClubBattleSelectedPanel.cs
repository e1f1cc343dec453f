/*
 * Lists every club dungeon level in a grid and shows the rewards of the selected level. Opening
 * fills the grid from all level templates and loads the three reward groups for
 * ClubBattleDataCenter.selectLevel. Closing sends that selection to the server, but only when the
 * player's job may choose a level and a battle is running.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 军团副本选择关卡
/// </summary>
public class UIClubBattleSelectedPanel : UIPanelCtrlBase
{
    public UISuperGrid battlesSuperGrid;
    public GameObject clubBattlePrefab;
    public AwardGridCtrl awardAllPass;
    public AwardGridCtrl awardWin;
    public AwardGridCtrl awardPower;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        ShowBattleList();

        ShowLevelAwards(ClubBattleDataCenter.selectLevel);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        if (ClubDataCenter.myInfo != null && ClubDataCenter.myJobTempData.chooseCopy == 1  &&  ClubBattleDataCenter.IsFighting())
        {
            // Sends the club id with the selected level so the choice made in the grid items
            // reaches the server.
            ClubBattleCGMessage.CG_Club_Level_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId,ClubBattleDataCenter.selectLevel,true);
        }
    }

    public void ShowLevelAwards(int levelID)
    {
        // One reward list is expected for each reward kind of the level.
        List<RewardData>[] allRewards =  StaticDataCenter.GetOneLevelRewardData(levelID);

        ShowAwards(allRewards);
    }

    private void ShowAwards(List<RewardData>[] allRewards)
    {
        // Only an array of exactly three lists is shown. Index 2 feeds all-pass, 1 win and 0
        // power. Any other result leaves the grids as they were.
        if (allRewards!=null && allRewards.Length==3)
        {
            awardAllPass.ShowAwards(allRewards[2],false,false,0);
            awardWin.ShowAwards(allRewards[1], false, false, 0);
            awardPower.ShowAwards(allRewards[0], false, false, 0);
        }
    }

    private void ShowBattleList()
    {
        List<ClubLevelTemplateVO> battleList = new List<ClubLevelTemplateVO>();

        // Copies every template, in stored order, into a new list for the grid.
        foreach (ClubLevelTemplateVO vo in ClubLevelTemplateVODataCenter.instance.array )
        {
            battleList.Add(vo);
        }

        battlesSuperGrid.SetInfoList(battleList, clubBattlePrefab);
    }
}
