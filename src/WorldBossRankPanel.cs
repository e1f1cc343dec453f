/*
 * Shows the player and club world boss rankings in two grids. Opening sends one ranking request
 * for each list (arguments 1 and 2) and subscribes the matching handler. Each handler stores the
 * list it receives, sorts it by rank in ascending order and rebuilds its grid, or shows a no-rank
 * label when the list is empty. Closing the panel removes both subscriptions.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class WorldBossRankPanel : MonoBehaviour
{
    public UILabel lblRoleNoRank;
    public UISuperGrid gridRoleRank;
    public GameObject prefabRoleRankItem;

    public UILabel lblClubNoRank;
    public UISuperGrid gridClubRank;
    public GameObject prefabClubRankItem;

    private List<BossRole> rankRoleMsgData;
    private List<BossClubRank> rankClubMsgData;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        RequestDataFromDataCenter(true);
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
        RequestDataFromDataCenter(false);
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            BossCGMessage.CG_Get_BossRanking(1);
            DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_ROLERANKINFO, SetBossRole, true);
            BossCGMessage.CG_Get_BossRanking(2);
            DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_CLUBRANK_INFO, SetBossClubRank, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_ROLERANKINFO, SetBossRole);
            DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_CLUBRANK_INFO, SetBossClubRank);
        }
    }

    public void SetBossClubRank(params object[] obj)
    {
        // Only a callback with exactly one argument is read as the list; any other argument count
        // leaves the stored list and the grid as they are.
        if (obj.Length == 1)
        {
            rankClubMsgData = (List<BossClubRank>)obj[0];
            RefreshClubRankGrid();
        }
    }

    public void SetBossRole(params object[] obj)
    {
        if (obj.Length == 1)
        {
            rankRoleMsgData = (List<BossRole>)obj[0]; 
            RefreshRoleRankGrid();
        }
    }

    public void RefreshRoleRankGrid()
    {
        // The grid is cleared first, so an empty result leaves no old rows beneath the no-rank
        // label.
        gridRoleRank.ClearObjList(true);

        if (rankRoleMsgData == null || rankRoleMsgData.Count == 0)
        {
            lblRoleNoRank.gameObject.SetActive(true);
            return;
        }
        lblRoleNoRank.gameObject.SetActive(false);

        // Sorts the received list in place, so ranks 3, 1, 2 become 1, 2, 3.
        rankRoleMsgData.Sort(SortByRank);
        gridRoleRank.SetInfoList<BossRole>(rankRoleMsgData, prefabRoleRankItem, false, false);
    }

    public void RefreshClubRankGrid()
    {
        gridClubRank.ClearObjList(true);

        if (rankClubMsgData == null || rankClubMsgData.Count == 0)
        {
            lblClubNoRank.gameObject.SetActive(true);
            return;
        }
        lblClubNoRank.gameObject.SetActive(false);

        rankClubMsgData.Sort(SortByRank);
        gridClubRank.SetInfoList<BossClubRank>(rankClubMsgData, prefabClubRankItem, false, false);
    }

    /// <summary>
    /// The two overloads are chosen by element type when passed to Sort.
    /// </summary>
    public static int SortByRank(BossRole a, BossRole b)
    {
        return a.ranking.CompareTo(b.ranking);
    }

    public static int SortByRank(BossClubRank a, BossClubRank b)
    {
        return a.rank.CompareTo(b.rank);
    }
}
