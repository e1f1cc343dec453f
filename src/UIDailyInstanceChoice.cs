/*
 * Shows the stages of one daily-instance type, the details and reward range of the picked stage
 * and its remaining fight count, then starts a battle or a sweep for that stage. _OnOpen reads the
 * type, builds instanceList from the templates, fills the grid and selects an entry. A click
 * stores the stage in curInstanceItem, which RefreshDetail, RefreshView and the button handlers
 * all read. Both battle and sweep go through the formation panel, whose callback sets isBattle and
 * sends the request. Server replies return through the callbacks registered in _OnOpen and removed
 * in _OnClose.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class UIDailyInstanceChoice : UIPanelCtrlBase 
{
	#region 控件
	public UIImageCtrl rewardIcon;
	public UISuperGrid instanceItemGrid;
	public GameObject instancePerfab;
	public UITable awardTable;
	public GameObject rewardObj_1;
	public UILabel rewardLabel_1;
	public AwardCtrl awardCtrl_1;
	public GameObject rewardObj_2;
	public UILabel rewardLabel_2;
	public AwardCtrl awardCtrl_2;
	public UILabel titleLabel;
	public UIButton3 challegeBtn;
	public GameObject buyChallegeTimesBtn;
	public UILabel numLabel;
	public UIEventListener AddChanllengeTimes;
	public UIButton3 saoDangBtn;
	#endregion
	
	/// <summary>
	/// Stages of the current type that the role can see, in template order. initData builds it and
	/// _OnClose nulls it, so RefreshGrid returns early after the panel closes.
	/// </summary>
	List<DialyInstanceItem> instanceList;
	/// <summary>
	/// Index selected when the grid opens. It starts at -1 and adds one for each visible stage the
	/// role's level has already unlocked, so it is one less than that count: 4 visible stages with
	/// 3 unlocked gives 2.
	/// </summary>
	int selectMaxIndex;
	/// <summary>
	/// Null until a stage is clicked; most handlers check for null before they use it.
	/// </summary>
	DialyInstanceItem curInstanceItem;
	WarDailyPvp warDailyPvp;
	GridAdapter itemGridAdapter;
	/// <summary>
	/// Count data last read by RefreshView; the add-times click and buyChallege both use it.
	/// </summary>
	SubCustomsCountData currentdata;
	DailyInstanceType instanceType;
	#region 数据
	void initData(int type)
	{
		instanceList = new List<DialyInstanceItem>();
		
		selectMaxIndex = -1;
		
		foreach(DailyInstanceTemplateVO vo in DailyInstanceTemplateVODataCenter.instance.array)
		{
			// Keeps only templates of the requested type whose showLv the role has reached, so a
			// stage can be listed and still be locked by openLv.
			if(type != vo.instanceType)
				continue;

			if(vo.showLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
				continue;

			if(RoleDataCenter.roleInfoData.roleInfoBean.lv >= vo.openLv)
				selectMaxIndex ++;
			
			var item = new DialyInstanceItem();
			item.instance = vo;
			item.battleNoramlSet = StaticDataCenter.GetBattleNormalTemplate(vo.battleID);
			instanceList.Add(item);
		}
	}
	#endregion
	#region IItemEquel
	/// <summary>
	/// Returns false for every pair of items; _OnOpen gives it to the adapter as its equality
	/// check.
	/// </summary>
	private bool isInstanceItemEquel(object leftObj,object rightObj)
	{
		return false;
	}
	#endregion
	#region 初始化
	public UIDailyInstanceChoice () 
	{
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		// With no arguments the panel keeps its previous state; otherwise obj[0] must be a
		// DailyInstanceType.
		if(obj.Length == 0)
			return;

		instanceType = (DailyInstanceType)obj[0];

		// The adapter component is added only once and is reused when the panel opens again.
		if(itemGridAdapter == null) 
		{
			itemGridAdapter = base.gameObject.AddComponent<GridAdapter>();
		}
		itemGridAdapter.Init(instanceItemGrid,new GridAdapter.IsItemDataEquel(isInstanceItemEquel));
		
		initData(instanceType.type);

		RefreshGrid();
		
		// Challege binds here to the params overload, which matches the delegate and handles the
		// server's challenge reply. The parameterless Challege is the one that sends the request.
		DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE,new DynamicDataCenter.DataReceiveDelegate(Challege),true);
		DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, new DynamicDataCenter.DataReceiveDelegate(RefreshChallengeData), true);
		//监听上阵刷新
		DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_HERO_IN, new DynamicDataCenter.DataReceiveDelegate(OnHeroIn), true);

		// Requests the fight counts for this type; the DAILY_INSTANCE_CHALLEGE_TIME callback
		// registered above redraws the count label through RefreshView.
		WarDailyCGMessage.CG_WarDaily_ChallengeTimes(instanceType.type, true);
	}

	void RefreshChallengeData (params  object[] paras)
	{
		RefreshView ();
	}
	
	protected override void _OnClose ()
	{
		if(instanceList != null)
		{
			instanceList.Clear();
			instanceList = null;
		}
		
		// Each removal builds a new delegate for the same method and instance as in _OnOpen. C#
		// delegates with the same target and method compare equal.
		DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE,new DynamicDataCenter.DataReceiveDelegate(Challege));
		DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, new DynamicDataCenter.DataReceiveDelegate(RefreshChallengeData));
		DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_HERO_IN, new DynamicDataCenter.DataReceiveDelegate(OnHeroIn));
	}
	#endregion
	
	private void Challege (params object[] paras)
	{
		if(paras.Length <= 0)
			return;
		var par = (GC_WarDaily_Challenge_Msg)paras[0];
		// Only a feedback of 1000 starts the battle; any other value leaves the panel as it is.
		// The stage and the saved formation are passed to the data centers before the scene
		// starts.
		if(par.feedback == 1000)
		{
			DailyInstanceDataCenter.SetInstance(curInstanceItem.instance);
			ArenaDataCenter.SetOtherMyFormation(MUtils.MakeXYInfoToArenaEmbattleInfo(DailyInstanceDataCenter.warDailyAllFormationList));
			
			Main.StartBattleScene(BattleType.DAILY_BATTLE,curInstanceItem.battleNoramlSet.waveID);
		}
	}

	public void RefreshGrid()
	{
		// Old cells are cleared first, so a null or empty list leaves the grid empty.
		itemGridAdapter.ClearObjList();
		
		if (instanceList == null || instanceList.Count <= 0)
		{
			return;
		}
		
		// Cell clicks are routed by the method name OnInstanceItemClick on this panel's
		// gameObject.
		itemGridAdapter.SetInfoList(instanceList, instancePerfab, gameObject, "OnInstanceItemClick",false);
		itemGridAdapter.SelectIndex(selectMaxIndex);
	}
	
	void OnInstanceItemClick(UIDailyInstanceItem typeDetail)
	{
		TDDebug.LogUI("OnInstanceItemClick");

		// stage stores the level value modulo 9003150; UIDailySaoDangResultItem shows it in its
		// stage label.
		DailyInstanceDataCenter.stage = typeDetail.instanceItem.instance.level % 9003150;
		
		RefreshDetail(typeDetail.instanceItem);
	}

#region ChoosePanel
	void RefreshDetail(DialyInstanceItem instance)
	{
		curInstanceItem = instance;
		warDailyPvp = DailyInstanceDataCenter.GetWarDailyWaveInfo(curInstanceItem.battleNoramlSet.waveID);
		rewardObj_1.SetActive(false);
		rewardObj_2.SetActive(false);
	
				
		// The first two bounsShow entries each fill one reward row. A row stays hidden if its
		// entry is missing or setRewards rejects it.
		if(curInstanceItem.instance.bounsShow != null && curInstanceItem.instance.bounsShow.Length > 0)
		{
			if(curInstanceItem.instance.bounsShow.Length > 0)
				rewardObj_1.SetActive(setRewards(curInstanceItem.instance.bounsShow[0],rewardLabel_1,awardCtrl_1));
			if(curInstanceItem.instance.bounsShow.Length > 1)
				rewardObj_2.SetActive(setRewards(curInstanceItem.instance.bounsShow[1],rewardLabel_2,awardCtrl_2));
		}


		// The table is laid out again because rows may just have been shown or hidden.
		awardTable.repositionNow = true;
		
		RewardTemplateVO rewardTemplate = RewardTemplateVODataCenter.GetTemplateVO(curInstanceItem.instance.rewardType,true);


		rewardIcon.SetImage(instance.instance.icon);


		titleLabel.text = StormLocalization.Get(curInstanceItem.instance.instanceNameID2);

		bool isInstanceLock = false;
		
		SubCustomsCountData data = DailyInstanceDataCenter.GetSubCustomsCountData(instance.instance.instanceType);

		int power = RoleDataCenter.strengthEnergyInfo.physical;
		// Sweeping requires all four: a first clear (isFirst above 0), at least one fight left,
		// enough physical power for powerCast, and a level of at least openLv. Failing any one
		// disables the sweep button; the challenge button below checks only the level.
		isInstanceLock = data.isFirst <= 0 || data.surplusFightCount <= 0 || power < curInstanceItem.battleNoramlSet.powerCast ||  curInstanceItem.instance.openLv > RoleDataCenter.roleInfoData.roleInfoBean.lv;

		if(isInstanceLock)
			saoDangBtn.BeDisabled();
		else
			saoDangBtn.BeNormal();

		if(curInstanceItem.instance.openLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
			challegeBtn.isEnabled = false;
		else
			challegeBtn.isEnabled = true;
		
		RefreshView();

	}

	/// <summary>
	/// Parses rewardStr as '|'-separated integers kind|id|min|max and writes "min-max name" to the
	/// label. For example, "1|2001|5|10" gives 5-10 followed by the item's name. With fewer than
	/// four numbers it returns false, and the caller hides that row.
	/// </summary>
	bool setRewards(string rewardStr,UILabel nums,AwardCtrl awardCtrl)
	{
		List<int> award = MUtils.SplitToIntList(rewardStr,'|');
		if(award.Count >= 4)
		{
			nums.text = MUtils.FormatNumber(award[2]) + "-" + MUtils.FormatNumber(award[3]) + " ";

			var itemInfo = MaterialOriginPanel.GetCommonItemInfo(award[0],award[1],false);
			// The name is appended only when the item lookup finds this kind and id.
			if(itemInfo != null)
				nums.text += itemInfo.myName;

			var rewardData = new RewardData();
			rewardData.rewardKind = award[0];
			rewardData.rewardId = award[1];

			awardCtrl.SetRewardData(rewardData,false,false);

			return true;
		}
		return false;
	}
#endregion

#region 按钮事件
	private void RefreshView()
	{
		if(curInstanceItem == null)
			return;
		currentdata = DailyInstanceDataCenter.GetSubCustomsCountData(curInstanceItem.instance.instanceType);
		// When no fights are left the count is wrapped in the [ff1800] color tag. The text reads
		// remaining/total, e.g. 0/3.
		var format = currentdata.surplusFightCount > 0 ? "{0}" : "[ff1800]{0}[-]";
		numLabel.text = string.Format(format,currentdata.surplusFightCount.ToString() + "/" + DailyInstanceDataCenter.DailyInstanceAllTimes(instanceType.type));
		// The click handler is replaced on each refresh. It reads the currentdata field at click
		// time, so it always sees the latest counts.
		AddChanllengeTimes.onClick = null;
		AddChanllengeTimes.onClick = delegate(GameObject go){
			OnAddChallegeClick(currentdata);
		};
	}

	public void OnAddChallegeClick(SubCustomsCountData currentdata)
	{
		int vip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		// The buy allowance comes from the template for the next VIP level, vip + 1. temp is that
		// allowance minus surplusBuyCount. The price is useUp of the battleType 3 reset row whose
		// frequency equals temp + 1: an allowance of 5 with 3 left gives temp 2 and frequency 3.
		// If no row matches, money stays 0.
		int buttime = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vip + 1 ,true).buyDailyInstance;
		int temp = buttime - currentdata.surplusBuyCount;
		int money = 0;
		var constvo = constantTemplateVODataCenter.GetTemplateVO(1,true).vip;
		// The buy panel is refused while no fights are left, and the not-enough tip is shown
		// instead.
		if(currentdata.surplusFightCount <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("DailyInstanceFightCountNotEnough"), true, "ffffff");
			return;
		}
		foreach(BattleResetTemplateVO vo in BattleResetTemplateVODataCenter.instance.array)
		{
			if(vo.battleType == 3 && temp + 1 == vo.frequency)
			{
				money = vo.useUp;
			}
		}
		// The buy panel receives the price, this gameObject, the method name buyChallege, and
		// temp.
		UIPanelManagerLocal.instance.OpenPanel("City/UIDailyBuyChallege",money,gameObject,"buyChallege",0,temp);
	}

	public void buyChallege()
	{
		WarDailyCGMessage.CG_WarDaily_Buy(1,currentdata.customsId);
	}
	
	/// <summary>
	/// Checks the selection, the fights left and the power, in that order; when power is short it
	/// opens the energy purchase panel instead. If all pass, it opens the formation panel with
	/// OnBattleChooseHeros as its callback.
	/// </summary>
	public void OnChallegeClick()
	{
		if(curInstanceItem == null)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstance_NotChoose_Wave"));
			return;
		}
		SubCustomsCountData data = DailyInstanceDataCenter.GetSubCustomsCountData(curInstanceItem.instance.instanceType);

		if(data.surplusFightCount <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("DailyInstanceChallegeLess"), true, "ffffff");
			return;
		}

		int power = RoleDataCenter.strengthEnergyInfo.physical;
		if(power < curInstanceItem.battleNoramlSet.powerCast)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",5);
			return;
		}

		UIPanelManagerGlobal.instance.OpenPanel("City/CommonFormationPanel", (new object[]{"DailyInstanceTag", (Action)OnBattleChooseHeros}));
		
	}

	/// <summary>
	/// True after the battle flow's hero choice and false after the sweep flow's; OnHeroIn sweeps
	/// only while it is false.
	/// </summary>
	bool isBattle = false;
	void OnBattleChooseHeros()
	{
		isBattle = true;
		// Loads the saved formation for this type, then Challege runs the same checks again before
		// it sends the request.
		DailyInstanceDataCenter.LoadXYHeroFromPlayerprefs(curInstanceItem.instance.instanceType);
		Challege();
	}


	void Challege()
	{
		if(curInstanceItem == null)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstance_NotChoose_Wave"));
			return;
		}
		SubCustomsCountData data = DailyInstanceDataCenter.GetSubCustomsCountData(curInstanceItem.instance.instanceType);
		
		if(data.surplusFightCount <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstanceChallegeLess"));
			return;
		}
		
		int power = RoleDataCenter.strengthEnergyInfo.physical;
		if(power < curInstanceItem.battleNoramlSet.powerCast)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",5);
			return;
		}

		WarDailyCGMessage.CG_WarDaily_Challenge(curInstanceItem.instance.ID);
	}

	public void OnHelpClick()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get(curInstanceItem.instance.battleMode));
	}
	
	/// <summary>
	/// Runs the same checks as the battle flow plus one more: if isFirst is 0 or below, it shows
	/// the not-fought tip.
	/// </summary>
	public void OnSaoDangClick()
	{
		if(curInstanceItem == null)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstance_NotChoose_Wave"));
			return;
		}
		SubCustomsCountData data = DailyInstanceDataCenter.GetSubCustomsCountData(curInstanceItem.instance.instanceType);
		
		if(data.isFirst <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("DailyInstanceNotFighted"), true, "ffffff");
			return;
		}

		if(data.surplusFightCount <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstanceChallegeLess"));
			return;
		}
		
		int power = RoleDataCenter.strengthEnergyInfo.physical;
		if(power < curInstanceItem.battleNoramlSet.powerCast)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",5);
			return;
		}

		UIPanelManagerGlobal.instance.OpenPanel("City/CommonFormationPanel", (new object[]{"DailyInstanceTag", (Action)OnSaoDangChooseHeros}));
	}

	void OnSaoDangChooseHeros()
	{
		isBattle = false;
		// The extra true argument to LoadXYHeroFromPlayerprefs is the only difference from how the
		// battle flow loads the formation.
		DailyInstanceDataCenter.LoadXYHeroFromPlayerprefs(curInstanceItem.instance.instanceType,true);
		Saodang();
	}

	void Saodang()
	{
		if(curInstanceItem == null)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstance_NotChoose_Wave"));
			return;
		}
		SubCustomsCountData data = DailyInstanceDataCenter.GetSubCustomsCountData(curInstanceItem.instance.instanceType);
		
		if(data.isFirst <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("DailyInstanceNotFighted"), true, "ffffff");
			return;
		}
		
		if(data.surplusFightCount <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstanceChallegeLess"));
			return;
		}
		
		int power = RoleDataCenter.strengthEnergyInfo.physical;
		if(power < curInstanceItem.battleNoramlSet.powerCast)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",5);
			return;
		}

		// Requests a single sweep of the selected stage.
		WarDailyCGMessage.CG_WarDaily_Sweeps(curInstanceItem.instance.ID, 1, true); 
	}

#endregion

	/// <summary>
	/// Reply to the hero-in data. With a non-empty payload it sends a sweep while isBattle is
	/// false; after the battle flow it does nothing.
	/// </summary>
	private void OnHeroIn(params object[] paras)
	{
		if (paras.Length <= 0)
		{
			return;
		}
		if(!isBattle)
		{
			Saodang();
		}

	}
}
