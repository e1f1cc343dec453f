/*
 * Runs a three-tab tower ranking panel: player ranking, ranking rewards and floor-attainment
 * rewards. Ranking rows arrive through the CLIMB_RANK_SHOW callback after ShowRank sends a request
 * while rankList is still null. Ranking-reward rows come from the template table and are built
 * once per panel instance. The attainment tab is rebuilt whenever tower info arrives or the tab is
 * selected. Callbacks are registered on open and removed on close, and rankList is cleared on
 * close so the next open fetches the ranking again.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIClimbRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankGrid;
    public GameObject rankPerfab;

    public UISuperGrid rewardGrid;
    public GameObject rewardPerfab;

	public UILabel labelMaxFloor;
	public UISuperGrid attainRewardGrid;
	public GameObject attainRewarPrefab;
    private List<ClimbRole> rankList;
    private List<ChallengeRankingTemplateVO> rewardList;
	private List<LayerRewardTemplateVO> attainRewardList;
    public UITabCtrl tabCtrl;

    /// <summary>
    /// These values must match the tab order in tabCtrl, since OnTabSelected switches on them.
    /// </summary>
    const int rankPageIndex = 0;
    const int rewardPageIndex = 1;
	const int attainRewardPageIndex = 2;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tabCtrl.SelectTab(0);

        DynamicDataCenter.RequestData(EmDataType.CLIMB_RANK_SHOW, ShowRanking, true);
		DynamicDataCenter.RequestData(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.CLIMB_RANK_SHOW, ShowRanking);
		DynamicDataCenter.RemoveCallBack(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward);
        // Only the ranking is cleared; the two template-based reward lists are kept for the next
        // open.
        rankList = null;
    }

    public void OnTabSelected(int selectedId)
    {
        switch (selectedId)
        {
            case rankPageIndex:
                ShowRank();
                break;
            case rewardPageIndex:
                ShowReward();
                break;
			case attainRewardPageIndex:
				// ShowAttainReward ignores its arguments, so an empty array is enough.
				ShowAttainReward(new object[0]);
				break;
            default:
                break;
        }
    }

    private void ShowRank()
    {
        if (rankList == null)
        {
            ClimbCGMessage.CG_Get_ClimbRanking();
        }
    }

    private void ShowReward()
    {
        // Built only once; later selections of this tab reuse the filled grid.
        if (rewardList != null)
        {
            return;
        }

        rewardList = new List<ChallengeRankingTemplateVO>(ChallengeRankingTemplateVODataCenter.instance.array);

        rewardGrid.SetInfoList(rewardList, rewardPerfab);
        rewardGrid.SetCallBackFunction(this.gameObject, "OnRewardItemClick");
    }

    void ShowRanking(params object[] paras)
    {
        // An empty callback payload is ignored.
        if (paras.Length <= 0)
        {
            return;
        }

        var roleAttList = ((GC_Get_ClimbRanking_Msg)paras[0]).roleAttList;

        rankList = new List<ClimbRole>();
        foreach (var item in roleAttList)
        {
            ClimbRole temp = new ClimbRole();
            temp = item;
            rankList.Add(temp);
        }

        rankGrid.SetInfoList(rankList, rankPerfab);
        rankGrid.SetCallBackFunction(this.gameObject, "OnRankItemClick");
    }


	void ShowAttainReward(params object[] paras)
	{
		// Runs only while the attainment tab (index 2) is selected, so tower-info updates on other
		// tabs do nothing.
		if (tabCtrl.curSelect != 2)
		{
			return;
		}
		if (attainRewardList == null)
        {
			attainRewardList = new List<LayerRewardTemplateVO>(LayerRewardTemplateVODataCenter.instance.array);
        }

		// Finds the first row reached but unclaimed, or else the first row not yet reached; if
		// every row is reached and claimed, index stays 0. Example: floors 10, 20, 30, 40, highest
		// passed 25, rewards 10 and 20 claimed gives index 2.
		int index = 0;
		for (int i = 0; i < attainRewardList.Count; i++)
		{
			var temp = attainRewardList[i];
			if (temp.reachLayer <= InfiniteTowerDataCenter.climbInfo.historymaxpass)
			{
				if (!UIClimbAttainFloorRewardCtrl.HasRewardGot(temp.ID))
				{
					index = i;
					break;
				}
			}
			else
			{
				index = i;
				break;
			}
		}

		labelMaxFloor.text = string.Format(StormLocalization.Get("InfiniteTower_TotalMaxFloor"), InfiniteTowerDataCenter.climbInfo.historymaxpass);
		attainRewardGrid.SetInfoList(attainRewardList, attainRewarPrefab, false, true);
		// Moves the selection two rows further only when that stays inside the list: with 5 rows,
		// index 2 becomes 4 while index 3 stays 3.
		if (index < attainRewardList.Count - 2)
		{
			index += 2;
		}
		attainRewardGrid.SelectItem(index);
		
	}

    void OnRankItemClick(UIClimbRankingItemDetail itemDetail)
    {
        // Clicking a rank row requests that player's details by role key.
        OtherPlayerDataCenter.RequireOtherPlayInfo(itemDetail.climbRankData.rolekey);
    }

    void OnRewardItemClick(UIClimbRewardItemDetail itemDetail)
    {

    }


}
