/// <summary>
/// 排行榜界面操作。
/// </summary>
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 整合过的排行榜面板控制器
/// </summary>
public class UITotalRankingPanel : UIPanelCtrlBase
{
	

	// 各类Item使用的预设（Grid唯一使用的预设）
	public UISuperGrid rankGrid;

	/// <summary>
	/// Row prefabs for the single shared grid. Each refresh method picks the one that matches the
	/// board's data type.
	/// </summary>
	public GameObject rankPvpPerfab;
	public GameObject rankPowerPerfab;
	public GameObject rankFubenPerfab;
	public GameObject rankHeroPerfab;
	public GameObject rankEquipmentPerfab;
	public GameObject rankOrnamentPerfab;
	public GameObject rankClubPerfab;
	public GameObject rankTowerPrefab;
	public GameObject rankArmyPrefab;
	// 自己排行版上的标签对象
	public UILabel selftValueTitleLabel;		//玩家自己排行榜数值的标题
	public UILabel selfRankTitleLabel;		//玩家自己排行榜排名的标题
	public UILabel selfValueLabel;		//玩家自己排行榜的数值
	public UILabel selftRankLabel;		//玩家自己排行榜的排名
	public GameObject starImage;		//玩家自己排行榜的星星图标

	/// <summary>
	/// Turned on only by the club and army-boss refreshes when their list is empty. It is hidden
	/// again on every tab change.
	/// </summary>
	public GameObject emptyObj;
	public UICollapsibleListCtrl listCtrl;
	
	public UIPanel rankPanel;

	/// <summary>
	/// Stays null until InitTabList picks the first group. While it is null, OnRankTabClick ignores
	/// clicks.
	/// </summary>
	UITotalRankItemDetail curSelectedTab = null;
	/// <summary>
	/// Every data callback checks this value, so replies that arrive after a tab change draw only
	/// the board now selected.
	/// </summary>
	ERankingType showingRankType = ERankingType.None;
	
	/// <summary>
	/// Set in _OnOpen and read by UITotalRankItemDetail to pass on sub-tab choices. It is not
	/// cleared on close.
	/// </summary>
	static UITotalRankingPanel instance;
	public static UITotalRankingPanel Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// An optional first argument is cast to ERankingType and becomes the starting board. With no
	/// arguments the board is None.
	/// </summary>
	protected override void _OnOpen (params object[] objs)
	{
		instance = this;
		base._OnOpen (objs);
		
		if(objs.Length == 0)
		{
			showingRankType = ERankingType.None;
		}
		else
		{
			showingRankType = (ERankingType)objs[0];
		}
		
		RankingDataCenter.OnPanelOpened();
		
		// One callback is registered per data type for as long as the panel is open. The callbacks
		// filter by showingRankType, so these registrations serve every tab.
		DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCommonRankListReceived, true);
		DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied, true);
		DynamicDataCenter.RequestData(EmDataType.RANKING_HERO, OnHeroRankListReceived, true);
		DynamicDataCenter.RequestData(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived, true);
		DynamicDataCenter.RequestData(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived, true);
		DynamicDataCenter.RequestData(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived, true);
		DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_RANKING, OnArmyBossRankDataReceived, true);
	
		
		
		
		InitTabList();
	}
	
	/// <summary>
	/// Removes exactly the callback pairs added in _OnOpen. A data type added there must be removed
	/// here as well.
	/// </summary>
	protected override void _OnClose ()
	{
		base._OnClose ();
		
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCommonRankListReceived);
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied);
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_HERO, OnHeroRankListReceived);
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived);
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived);
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived);
		DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_RANKING, OnArmyBossRankDataReceived);
		
	}
	
	/// <summary>
	/// Builds the group list with a null head entry (the arena group), skips templates with rankTAG
	/// 1, and keeps rankID 7 only while the Club function is open. For example, five templates, one
	/// with tag 1, give a list of five entries: the null head plus four.
	/// </summary>
	void InitTabList()
	{
		InitPanelOffSet();
		
		curSelectedTab = null;
		
		List<RankTemplateVO> templateList = new List<RankTemplateVO>();
		templateList.Add(null);
		
		// 1类型不显示
		foreach (RankTemplateVO item in RankTemplateVODataCenter.instance.array)
		{
			if(item.rankTAG == 1)
				continue;

			//屏蔽战队排行
			if(item.rankID == 7)
			{
				if(RoleDataCenter.IsFunctionOpened((int)EmFunctionID.Club))
				{
					templateList.Add (item);
				}
				continue;
			}

			templateList.Add (item);
		}
		
		// The click callback is found by method name on this GameObject, so renaming
		// OnRankTabClick breaks group clicks.
		listCtrl.Set(templateList.Count, templateList, -1, false, false);
		listCtrl.SetCallBackFunction(gameObject, "OnRankTabClick");
		
		// Every group is deselected and collapsed, then the arena group at index 0 is selected,
		// expanded and set to its first sub-tab.
		ReleaseTabList();
		
		curSelectedTab = (UITotalRankItemDetail)listCtrl.itemList[0];
		curSelectedTab.SetSelectedState (true);
		curSelectedTab.ClickTitleBar ();
		
		curSelectedTab.tabCtrl.SelectTab(0);
	}
	
	/// <summary>
	/// Resets the scroll of the clipped list back to the top.
	/// </summary>
	void InitPanelOffSet()
	{
		rankPanel.clipOffset = Vector2.zero;
		rankPanel.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Collapses each item by its myIndex and switches it to the unselected look.
	/// </summary>
	void ReleaseTabList()
	{
		for (int i = 0; i < listCtrl.itemList.Count; i++)
		{
			UITotalRankItemDetail item = listCtrl.itemList[i].GetComponent<UITotalRankItemDetail>();
			
			item.SetSelectedState(false);
			listCtrl.Collapsible(item.myIndex, true);
		}
	}
	
	/// <summary>
	/// When a different group is clicked, the old one is deselected, and it is collapsed if it was
	/// open, with a scroll reset once that finishes. The clicked group is always marked selected,
	/// its rankingType is passed to OnTabSelected, and its first sub-tab is selected.
	/// </summary>
	void OnRankTabClick(UITotalRankItemDetail detail)
	{
		if (curSelectedTab != null)
		{
			if (curSelectedTab.myIndex != detail.myIndex)
			{
				curSelectedTab.SetSelectedState(false);
				if (!curSelectedTab.isCollapsed)
				{
					curSelectedTab.HideClick(InitPanelOffSet);
				}
			}
			
			
			
			detail.SetSelectedState(true);
			
			OnTabSelected(detail.rankingType);
			
			
			
			curSelectedTab = detail;
			curSelectedTab.tabCtrl.SelectTab(0);
		}
		
		
	}
	
	/// <summary>
	/// Every matched case reads the same rankingSelfData, and only the title key differs. Club,
	/// army-boss and other types leave mmsg null, so the self area is left untouched.
	/// </summary>
	void OnCommonSelfRankDataRecevied(params object[] paras)
	{
		GC_Self_Rank_Msg mmsg = null;
		
		switch (showingRankType)
		{
		case ERankingType.PvpLowRanking:
		case ERankingType.PvpMiddleRanking:
		case ERankingType.PvpAdvanceRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfPvp");
			break;
		case ERankingType.FightPowerLowRanking:
		case ERankingType.FightPowerMiddleRanking:
		case ERankingType.FightPowerAdvanceRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfPower");
			break;
		case ERankingType.PveStarsLowRanking:
		case ERankingType.PveStarsMiddleRanking:
		case ERankingType.PveStarsAdvanceRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("RankingCurStar");
			break;
		case ERankingType.HeroFightLowRanking:
		case ERankingType.HeroFightMiddleRanking:
		case ERankingType.HeroFightAdvanceRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyStrongestHeroPower");
			break;
		case ERankingType.EquipLowRanking:
		case ERankingType.EquipMiddleRanking:
		case ERankingType.EquipAdvanceRanking:
		case ERankingType.OrnamentLowRanking:
		case ERankingType.OrnamentMiddleRanking:
		case ERankingType.OrnamentAdvanceRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyScore");
			break;
		case ERankingType.TowerStarRanking:
			mmsg = RankingDataCenter.rankingSelfData;
			selftValueTitleLabel.text = StormLocalization.Get("Ranking_MyStars");
			break;
		}
		
		if(mmsg == null)
			return;
		
		selfValueLabel.text = mmsg.rankValue.ToString();
		
		// A rank of 0 or below shows the no-rank text.
		if(mmsg.rank > 0)
		{
			selftRankLabel.text = mmsg.rank.ToString();
		}
		else
		{
			selftRankLabel.text = StormLocalization.Get("RankingNoRank");
			
		}
		
		//根据是否是竞技场内的排行榜来显示排名
		selftRankLabel.gameObject.SetActive((showingRankType == (ERankingType)ArenaDataCenter.arenaLv));
		// The rank and its title are shown only when the board equals the player's arenaLv cast to
		// ERankingType.
		selfRankTitleLabel.gameObject.SetActive((showingRankType == (ERankingType)ArenaDataCenter.arenaLv));
		
		
		// 竞技场积分单独显示
		if(showingRankType == ERankingType.PvpLowRanking || showingRankType == ERankingType.PvpMiddleRanking || showingRankType == ERankingType.PvpAdvanceRanking)
		{
			//胜场
			selftValueTitleLabel.gameObject.SetActive(false);
			selfValueLabel.gameObject.SetActive(false);
			
			//图标
			starImage.gameObject.SetActive(false);
		}
		else
		{
			// The star turned on here is hidden again below unless the board is TowerStarRanking.
			selftValueTitleLabel.gameObject.SetActive(true);
			selfValueLabel.gameObject.SetActive(true);
			starImage.gameObject.SetActive(true);
		}

		//如果不是星级排行版，就需要将星星隐藏起来

		if(showingRankType != ERankingType.TowerStarRanking)
		{
			starImage.SetActive(false);
			
			// Places the value label right after the title, using the title's current width.
			Vector3 localPos = selftValueTitleLabel.transform.localPosition;
			
			localPos.x += selftValueTitleLabel.localSize.x;
			selfValueLabel.transform.localPosition = localPos;
		}else{
			
			starImage.SetActive(true);
			
			Vector3 sValuePos = selftValueTitleLabel.transform.localPosition;
			
			// For example, a title at x=100 with width 80 puts the star at 199 and the value at
			// 218.
			sValuePos.x += selftValueTitleLabel.localSize.x + 19.0f;
			
			starImage.transform.localPosition = sValuePos;
			
			sValuePos.x += 19.0f;

			selfValueLabel.transform.localPosition = sValuePos;
		}
	}
	
	/// <summary>
	/// Draws the boards that come in as a generic rank list, each group with its own row prefab and
	/// click handler. Equipment, ornament, club and army-boss boards are drawn by their own
	/// callbacks instead.
	/// </summary>
	void OnCommonRankListReceived(params object[] paras)
	{
		switch (showingRankType)
		{
		case ERankingType.PvpLowRanking:
		case ERankingType.PvpMiddleRanking:
		case ERankingType.PvpAdvanceRanking:
			RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankPvpPerfab, "OnCommonRankItemClick");
			break;
		case ERankingType.PveStarsLowRanking:
		case ERankingType.PveStarsMiddleRanking:
		case ERankingType.PveStarsAdvanceRanking:
			RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankFubenPerfab, "OnCommonRankItemClick");
			break;
		case ERankingType.FightPowerLowRanking:
		case ERankingType.FightPowerMiddleRanking:
		case ERankingType.FightPowerAdvanceRanking:
			RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankPowerPerfab, "OnCommonRankItemClick");
			break;
		case ERankingType.HeroFightLowRanking:
		case ERankingType.HeroFightMiddleRanking:
		case ERankingType.HeroFightAdvanceRanking:
			RefreshGrid (CreateRankList (RankingDataCenter.rankingList), rankHeroPerfab, "OnRankHerotemClick");
			break;
		case ERankingType.TowerStarRanking:
			RefreshGrid (CreateRankList (RankingDataCenter.rankingList), rankTowerPrefab, "OnCommonRankItemClick");
			break;
		}
	}

	/// <summary>
	/// Wraps each RankInfo in a RankData and keeps the server order. A null message gives null,
	/// which RefreshGrid treats as empty.
	/// </summary>
	public List<RankData> CreateRankList(GC_Show_Rank_Msg msg)
	{
		if (msg == null)
			return null;

		List<RankData> rankList = new List<RankData> (msg.rankInfoList.Count);
		foreach(RankInfo item in msg.rankInfoList)
		{
			RankData data = new RankData ();
			data.rankInfo = item;
			rankList.Add (data);
		}
		
		return rankList;
	}
	
	/// <summary>
	/// Receives the hero rank list.
	/// </summary>
	/// <param name='paras'>
	/// Paras.
	/// </param>
	public void OnHeroRankListReceived(params object[] paras)
	{
		// There is no showingRankType check here, so a hero reply redraws the grid with hero rows
		// whatever board is current.
		GC_HeroShow_Rank_Msg msg = RankingDataCenter.heroRankingList;
		if (msg == null)
			return;

        rankGrid.ClearObjList(true);
        rankGrid.SetInfoList<HeroRankInfo>(msg.rankInfoList, rankHeroPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnRankHerotemClick", true);
	}
	
	/// <summary>
	/// Raises the equipment rank list received event.
	/// </summary>
	/// <param name='paras'>
	/// Paras.
	/// </param>
	public void OnEquipmentRankListReceived(params object[] paras)
	{
		// Reads the same message as OnOrnamentRankListReceived and differs only in the row prefab.
		GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.equipOrnamentsRankingList;
		if (msg == null)
			return;

        rankGrid.ClearObjList(true);
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankEquipmentPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnEquipOrnamentItemClick", true);
	}
	
	/// <summary>
	/// Raises the ornament rank list received event.
	/// </summary>
	/// <param name='paras'>
	/// Paras.
	/// </param>
	public void OnOrnamentRankListReceived(params object[] paras)
	{
		// Also has no board check, so it replaces the grid whenever ornament data arrives.
		GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.equipOrnamentsRankingList;
		if (msg == null)
			return;

        rankGrid.ClearObjList(true);
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankOrnamentPerfab, false, true);
        rankGrid.SetCallBackFunction(gameObject, "OnEquipOrnamentItemClick", true);
	}
	
	/// <summary>
	/// Raises the club rank data received event.
	/// </summary>
	/// <param name='paras'>
	/// Paras.
	/// </param>
	public void OnClubRankDataReceived(params object[] paras)
	{
		if(showingRankType != ERankingType.ClubRanking)
			return;
		
		GC_Show_Club_Rank_Msg msg = RankingDataCenter.clubRankingData;
		if(msg == null)
			return;
		
		// Sorts the stored message list in place by ascending rank.
		msg.clubRankList.Sort(ClubRankSortFunc);
		
		RefreshClubGrid(msg.clubRankList);
		
		starImage.gameObject.SetActive(false);
		selfValueLabel.gameObject.SetActive(true);
		selftValueTitleLabel.gameObject.SetActive(true);
		selftRankLabel.gameObject.SetActive(true);
		selfRankTitleLabel.gameObject.SetActive(true);
		
		// A clubId of 0 means the player has no club, so placeholder texts replace the club name
		// and rank.
		if(RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
		{
			selfValueLabel.text = StormLocalization.Get("RankingNoClub");
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
			selftRankLabel.text = StormLocalization.Get("RankingNoRank");
		}
		else
		{
			selfValueLabel.text = msg.myClubName;
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
			
			if(msg.myClubRank > 0)
			{
				selftRankLabel.text = msg.myClubRank.ToString();
			}
			else
			{
				selftRankLabel.text = StormLocalization.Get("RankingNoRank");
			}
		}
	}

	/// <summary>
	/// Fills the self area the same way as the club board, but the boss list is drawn in the order
	/// it was received.
	/// </summary>
	public void OnArmyBossRankDataReceived(params object[] paras)
	{
		if(showingRankType != ERankingType.ArmyBossRanking)
			return;
		
		GC_Show_Club_Boss_Rank_Msg msg = RankingDataCenter.armyBossRankData;
		if(msg == null)
			return;

		RefreshArmyBossGrid(msg.clubBossRankList);

		starImage.gameObject.SetActive(false);
		selfValueLabel.gameObject.SetActive(true);
		selftValueTitleLabel.gameObject.SetActive(true);
		selftRankLabel.gameObject.SetActive(true);
		selfRankTitleLabel.gameObject.SetActive(true);
		
		if(RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
		{
			selfValueLabel.text = StormLocalization.Get("RankingNoClub");
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
			selftRankLabel.text = StormLocalization.Get("RankingNoRank");
		}
		else
		{
			selfValueLabel.text = msg.myClubName;
			selftValueTitleLabel.text = StormLocalization.Get("RankingSelfClub");
			
			if(msg.myClubRank > 0)
			{
				selftRankLabel.text = msg.myClubRank.ToString();
			}
			else
			{
				selftRankLabel.text = StormLocalization.Get("RankingNoRank");
			}
		}
	}
	/// <summary>
	/// 参考战队排序
	/// </summary>
	/// <returns>
	/// The rank sort func.
	/// </returns>
	/// <param name='clubRankA'>
	/// Club rank a.
	/// </param>
	/// <param name='clubRankB'>
	/// Club rank b.
	/// </param>
	public static int ClubRankSortFunc(ClubRankInfoBean clubRankA, ClubRankInfoBean clubRankB)
	{
		// Ascending by rank. For example, ranks 3 and 1 sort to 1 first.
		int res = clubRankA.rank.CompareTo(clubRankB.rank);
		
		return res;
	}
	
	/// <summary>
	/// 选择改变
	/// </summary>
	/// <param name="newRankType"></param>
	public void OnTabSelected(ERankingType newRankType)
	{
		// 已经显示后不处理
		if (showingRankType == newRankType)
			return;
		
		
		// An ERankingType whose value is 0 is ignored.
		if (newRankType == 0)
			return;
		
		emptyObj.SetActive(false);
		
		// Set before the requests so that the replies pass the callbacks' board checks.
		showingRankType = newRankType;
		// The club board needs only its own request, because the self area comes from the club
		// message. Army boss asks for the boss list plus the generic self rank. Every other board
		// asks for the generic list and the self rank by its enum value.
		if (showingRankType != ERankingType.ClubRanking)
		{
			if(showingRankType == ERankingType.ArmyBossRanking)
			{
				ClubbossCGMessage.CG_Show_Club_Boss_Rank(true);
			}
			else
			{
				RankCGMessage.CG_Show_Rank((int)showingRankType, true);
			}

			RankCGMessage.CG_Self_Rank((int)showingRankType, true);
		}
		else
		{
			ClubCGMessage.CG_Show_Club_Rank(true);
		}

	}
	
	/// <summary>
	/// The grid is cleared first, so an empty or null list leaves no old rows and shows emptyObj.
	/// </summary>
	void RefreshArmyBossGrid(List<ClubBossRankInfoBean> list)
	{
		rankGrid.ClearObjList(true);
		
		if(list == null || list.Count == 0)
		{
			emptyObj.SetActive(true);
			return;
		}
		rankGrid.SetInfoList<ClubBossRankInfoBean>(list, rankArmyPrefab, false, false);
		rankGrid.SetCallBackFunction(gameObject, "OnRankArmyBossItemClick", true);
	}

	void RefreshClubGrid(List<ClubRankInfoBean> list)
	{
		rankGrid.ClearObjList(true);
		
		if(list == null || list.Count == 0)
		{
			emptyObj.SetActive(true);
			return;
		}
		rankGrid.SetInfoList<ClubRankInfoBean>(list, rankClubPerfab, false, false);
		rankGrid.SetCallBackFunction(gameObject, "OnRankClubItemClick", true);
	}
	/// <summary>
	/// Unlike the club and army-boss refreshes, an empty list here clears the grid without showing
	/// emptyObj.
	/// </summary>
	void RefreshGrid(List<RankData> list, GameObject perfab, string func)
	{
		rankGrid.ClearObjList(true);
		
		if(list == null || list.Count == 0)
		{
			return;
		}
		rankGrid.SetInfoList<RankData>(list, perfab, false, false);
		rankGrid.SetCallBackFunction(gameObject, func, true);
	}
	#region Click事件
	
	/// <summary>
	/// Raises the common rank item click event.
	/// </summary>
	/// <param name='rankItemDetail'>
	/// Rank item detail.
	/// </param>
	public void OnCommonRankItemClick(UIRankItemDetail rankItemDetail)
	{
		// Loads the clicked player's info by roleKey.
		OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.rankData.rankInfo.roleKey);
	}
	
	/// <summary>
	/// Raises the rank hero item click event.
	/// </summary>
	/// <param name='rankItemDetail'>
	/// Rank item detail.
	/// </param>
	public void OnRankHerotemClick(UIRankHeroItemDetail rankItemDetail)
	{
        // The hero to show first is set before the player info is requested. Any hero chosen
        // earlier on an open formation panel is cleared.
        FormationOthersPanel.defaultShowHeroID = rankItemDetail.heroRankInfo.heroId;
        if (FormationOthersPanel.instance != null)
        {
            FormationOthersPanel.instance.selectedUpHero = null;
        }
		OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.heroRankInfo.roleKey);
	}	
	
	/// <summary>
	/// 跳转到所点击战队的信息界面
	/// </summary>
	/// <param name="rankCLubItemDetail"></param>
	public void OnRankClubItemClick(UIRankClubItemDetail rankCLubItemDetail)
	{

		// The club id is cast to int for the info request.
		ClubCGMessage.CG_Show_Club_Info((int)rankCLubItemDetail.clubRankInfo.id, true);
	}
	
	/// <summary>
	/// Raises the equip ornament item click event.
	/// </summary>
	/// <param name='rankItemDetail'>
	/// Rank item detail.
	/// </param>
	public void OnEquipOrnamentItemClick(UIRankEquipmentItemDetail rankItemDetail)
	{
		OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.equipOrnamentRankInfo.roleKey);

	}

	/// <summary>
	/// Raises the army boss item click event.
	/// </summary>
	/// <param name='rankItemDetail'>
	/// Rank item detail.
	/// </param>
	public void OnRankArmyBossItemClick(UIRankArmyBossItemDetail rankItemDetail)
	{
		// Opens the info for the club whose id the boss row holds.
		ClubCGMessage.CG_Show_Club_Info(rankItemDetail.bossRankInfo.id, true);
		
	}
	#endregion
	
}
