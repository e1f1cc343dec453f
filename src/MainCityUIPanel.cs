/*
 * Drives the main city screen. It fills the player's name, portrait, level, VIP, experience,
 * power, strength and energy, runs the pet and treasure countdowns, and routes button clicks to
 * other panels or server messages. On open it stores itself in the static instance, syncs the five
 * button groups with opened-function data, and subscribes to several data types through
 * DynamicDataCenter. On close it clears the instance and removes those callbacks, so each
 * RequestData here has a matching RemoveCallBack. Button calls search the groups in a fixed order
 * and stop at the first group that reports a match.
 */
using UnityEngine;

public class MainCityUIPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Set in _OnOpen and cleared in _OnClose and ClearLogicRef, so it is null whenever this panel
	/// is not open.
	/// </summary>
	public static MainCityUIPanel instance;

	public GameObject btnBag;

	public FunctionBtnGroupCtrl topGroup;

	public FunctionBtnGroupCtrl bottomGroup;

	public FunctionBtnGroupCtrl leftGrup;

	public FunctionBtnGroupCtrl rightGroup;

	/// <summary>
	/// Pop-out group toggled by OnEquipmentOrnamentCombineBtnClicked. It is hidden every time
	/// function data is re-applied and on resume.
	/// </summary>
	public FunctionBtnGroupCtrl equipOrnamnetGroup;

	public FunctionBtnCtrl instanceEntranceBtn;

	/// <summary>
	/// Rotated in step with topGroup's fold state by OnTopFoldBtnClicked.
	/// </summary>
	public UIFoldBtnCtrl topFoldBtnRotation;

	/// <summary>
	/// Its transform is scaled on X between 0 and 1 to open or close the equipment/ornament
	/// pop-out.
	/// </summary>
	public GameObject launchAnimObj;

	public UILabel labelName;

	public UILabel labelLevel;

	public UILabel labelPower;

	public UILabel labelStrength;

	public UILabel labelEnergy;

	public UISlider sliderExp;

	public UISlider sliderStrenght;

	public UISlider sliderEnergy;

	public UIImageCtrl roleImg;

	public UIVIPCtrl vipCtrl;

	public HeadIconFrameCtrl headFrameCtrl;

	public UIFadeInCtrl fadeInCtrl;

	public GameObject mailRedicon;

	/// <summary>
	/// When testFunction is assigned, _OnOpen also activates testFunction2, so both must be
	/// assigned together.
	/// </summary>
	public GameObject testFunction;

	public GameObject testFunction2;

	public GameObject testFunction3;

	public UILabel treasureLastTime;

	public UILabel petLastTime;

	public UICountDownTimer treasureCountdown;

	public UICountDownTimer petCountDown;

	public GameObject objBluevipGift;

	public GameObject objQQGameGift;

	public GameObject objBluevipRenew;

	/// <summary>
	/// Button states are applied before any data request. Pet and treasure data are requested only
	/// when those functions are opened for the player, so their countdowns are not started
	/// otherwise.
	/// </summary>
	protected override void _OnOpen(params object[] obj)
	{
		MainCityUIPanel.instance = this;
		this.OnOpenedFunctionDataReceived();
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetPlayerInfo), true);
		DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, new DynamicDataCenter.DataReceiveDelegate(this.SetStrengthEnergy), true);
		DynamicDataCenter.RequestData(EmDataType.LadderMatchLastWeekInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetLadderMatchHeadFrame), true);
		if (RoleDataCenter.IsFunctionOpened(EmFunctionID.EmFunctionID_Pet))
		{
			DynamicDataCenter.RequestData(EmDataType.BeastData, new DynamicDataCenter.DataReceiveDelegate(this.SetPetEmptyLastTime), true);
		}
		if (RoleDataCenter.IsFunctionOpened(EmFunctionID.EmFunctionID_Treasure))
		{
			DynamicDataCenter.RequestData(EmDataType.TREASURE_INFO, new DynamicDataCenter.DataReceiveDelegate(this.SetTreasureEmptyLastTime), true);
		}
		if (this.testFunction != null)
		{
			this.testFunction.gameObject.SetActive(true);
			this.testFunction2.gameObject.SetActive(true);
		}
		RoleDataCenter.CheckIsShowBlackMarket();
		RedPointManager.GetInstance().DispatchNewDayEvent();
	}

	/// <summary>
	/// Removes every callback _OnOpen may have added, including the pet and treasure ones that are
	/// added only when those functions are opened. Each removal builds a new delegate from the same
	/// instance and method, and C# delegates with the same target and method compare equal.
	/// </summary>
	protected override void _OnClose()
	{
		MainCityUIPanel.instance = null;
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetPlayerInfo));
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, new DynamicDataCenter.DataReceiveDelegate(this.SetStrengthEnergy));
		DynamicDataCenter.RemoveCallBack(EmDataType.BeastData, new DynamicDataCenter.DataReceiveDelegate(this.SetPetEmptyLastTime));
		DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_INFO, new DynamicDataCenter.DataReceiveDelegate(this.SetTreasureEmptyLastTime));
		DynamicDataCenter.RemoveCallBack(EmDataType.LadderMatchLastWeekInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetLadderMatchHeadFrame));
	}

	private void CreateDebugData()
	{
	}

	protected override void _OnPause()
	{
		base._OnPause();
	}

	/// <summary>
	/// Runs when the panel becomes active again. It re-syncs the buttons, re-enables the fade-in
	/// and collapses the pop-out. A pending new harem hero ID opens its panel once and is then
	/// reset to 0, so a later resume does not open it again.
	/// </summary>
	protected override void _OnResume()
	{
		base._OnResume();
		this.OnOpenedFunctionDataReceived();
		this.fadeInCtrl.enabled = true;
		this.equipOrnamnetGroup.gameObject.SetActive(false);
		if (LevelManagerCity.newHaremHeroId > 0)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/GetNewHaremHeroPanel", new object[]
			{
				LevelManagerCity.newHaremHeroId
			});
			LevelManagerCity.newHaremHeroId = 0;
		}
	}

	/// <summary>
	/// Tries the groups in the order bottom, right, top, left, then equipment/ornament, and stops
	/// at the first group whose EnableBtn returns true. If no group reports a match, nothing
	/// happens.
	/// </summary>
	public void EnableFunctionBtn(int functionID, bool bEnable, bool bShow)
	{
		if (this.bottomGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;
		}
		if (this.rightGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;
		}
		if (this.topGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;
		}
		if (this.leftGrup.EnableBtn(functionID, bEnable, bShow))
		{
			return;
		}
		if (this.equipOrnamnetGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;
		}
	}

	/// <summary>
	/// Uses the same group order as EnableFunctionBtn and stops at the first group whose ShowBtn
	/// returns true.
	/// </summary>
	public void ShowFuncionBtn(int functionID, bool bShow)
	{
		if (this.bottomGroup.ShowBtn(functionID, bShow))
		{
			return;
		}
		if (this.rightGroup.ShowBtn(functionID, bShow))
		{
			return;
		}
		if (this.topGroup.ShowBtn(functionID, bShow))
		{
			return;
		}
		if (this.leftGrup.ShowBtn(functionID, bShow))
		{
			return;
		}
		if (this.equipOrnamnetGroup.ShowBtn(functionID, bShow))
		{
			return;
		}
	}

	/// <summary>
	/// Searches top first, then bottom, right, left and equipment/ornament. This order differs from
	/// EnableFunctionBtn. Returns the first non-null button, or null if no group has the ID.
	/// </summary>
	public FunctionBtnCtrl GetFunctionBtn(int founctionID)
	{
		FunctionBtnCtrl functionBtn = this.topGroup.GetFunctionBtn(founctionID);
		if (functionBtn != null)
		{
			return functionBtn;
		}
		functionBtn = this.bottomGroup.GetFunctionBtn(founctionID);
		if (functionBtn != null)
		{
			return functionBtn;
		}
		functionBtn = this.rightGroup.GetFunctionBtn(founctionID);
		if (functionBtn != null)
		{
			return functionBtn;
		}
		functionBtn = this.leftGrup.GetFunctionBtn(founctionID);
		if (functionBtn != null)
		{
			return functionBtn;
		}
		functionBtn = this.equipOrnamnetGroup.GetFunctionBtn(founctionID);
		if (functionBtn != null)
		{
			return functionBtn;
		}
		return null;
	}

	/// <summary>
	/// Same search order as GetFunctionBtn, but matched by button name instead of function ID.
	/// </summary>
	public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
	{
		FunctionBtnCtrl functionBtnByName = this.topGroup.GetFunctionBtnByName(btnName);
		if (functionBtnByName != null)
		{
			return functionBtnByName;
		}
		functionBtnByName = this.bottomGroup.GetFunctionBtnByName(btnName);
		if (functionBtnByName != null)
		{
			return functionBtnByName;
		}
		functionBtnByName = this.rightGroup.GetFunctionBtnByName(btnName);
		if (functionBtnByName != null)
		{
			return functionBtnByName;
		}
		functionBtnByName = this.leftGrup.GetFunctionBtnByName(btnName);
		if (functionBtnByName != null)
		{
			return functionBtnByName;
		}
		functionBtnByName = this.equipOrnamnetGroup.GetFunctionBtnByName(btnName);
		if (functionBtnByName != null)
		{
			return functionBtnByName;
		}
		return null;
	}

	public void ResetTopBtnByFunctionID(int functionID)
	{
		this.topGroup.SetBtnStatusWithOpenedFunctionDataByFunctionID(functionID);
	}

	public void ResetTopBtnGroup()
	{
		this.topGroup.SetBtnStatusWithOpenedFunctionData();
	}

	public void ResetBottomGroup()
	{
		this.bottomGroup.SetBtnStatusWithOpenedFunctionData();
	}

	public void ResetLeftBtnGroup()
	{
		this.rightGroup.SetBtnStatusWithOpenedFunctionData();
	}

	public void ResetRightBtnGroup()
	{
		this.leftGrup.SetBtnStatusWithOpenedFunctionData();
	}

	public void ResetEquipOrnamentGroup()
	{
		this.equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
	}

	/// <summary>
	/// PLAYERINFO callback. It logs and stops if role info is not loaded yet. Name, portrait, level
	/// text and VIP are written first. If the level has no exp template, the exp bar and power
	/// label keep their old values.
	/// </summary>
	public void SetPlayerInfo(params object[] paras)
	{
		if (RoleDataCenter.roleInfoData.roleInfoBean == null)
		{
			Debug.LogError("There is no player info data");
			return;
		}
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		int lv = roleInfoBean.lv;
		this.labelName.text = roleInfoBean.name;
		this.roleImg.SetImage(roleInfoBean.image);
		this.labelLevel.text = string.Format(StormLocalization.Get("MainPlayerLv"), lv.ToString());
		if (this.vipCtrl != null)
		{
			this.vipCtrl.SetVIP(roleInfoBean.vipLv);
		}
		PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(lv);
		if (playerExpTemplateVO == null)
		{
			return;
		}
		// Fraction of the level's exp requirement, so 250 of 1000 gives 0.25. Casting the
		// requirement to float keeps the division fractional.
		this.sliderExp.value = roleInfoBean.curExp / (float)playerExpTemplateVO.exp;
		this.labelPower.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
	}

	private void SetLadderMatchHeadFrame(params object[] paras)
	{
		this.headFrameCtrl.SetHeadIconFrame(RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
	}

	/// <summary>
	/// Acts only while a pet is current, meaning curPetID is non-zero. If no template exists for
	/// the pet, the label is hidden and no countdown starts. Otherwise the label shows only while
	/// openWishValue is positive, but the countdown starts in either case.
	/// </summary>
	public void SetPetEmptyLastTime(params object[] paras)
	{
		if (PetDataCenter.curPetID != 0)
		{
			PetTemplateVO petTempVO = PetDataCenter.GetPetTempVO(PetDataCenter.curPetID, PetDataCenter.curUnrealID);
			if (petTempVO == null)
			{
				this.petLastTime.gameObject.SetActive(false);
				return;
			}
			this.petLastTime.gameObject.SetActive(PetDataCenter.openWishValue > 0);
			// Remaining time is the last time plus the template's cleaningTime minus server now.
			// For example, 1000 + 3600 - 2000 gives 2600. A negative result is passed to the timer
			// unchanged.
			long duration = PetDataCenter.lastTime + petTempVO.cleaningTime - SystemDataCenter.GetServerTime();
			// The timer is given this GameObject and the method name OnRequestPetData as a string,
			// so that method's name must stay in step with this string.
			this.petCountDown.StartCountDown(duration, base.gameObject, "OnRequestPetData", UICountDownTimer.TimerType.SystemTime, 0L, null);
			this.petCountDown.SetShowTimeFunc(new UICountDownTimer.ShowTimeFunc(this.ShowTimeLabel));
		}
	}

	/// <summary>
	/// Named by the pet countdown. It asks the server for pet info again only while openWishValue
	/// is still positive.
	/// </summary>
	private void OnRequestPetData()
	{
		if (PetDataCenter.openWishValue > 0)
		{
			PetCGMessage.CG_Show_Pet_Info(true);
		}
	}

	/// <summary>
	/// Shared display format for both countdowns. It writes the remaining time as hours, minutes
	/// and seconds into the given label.
	/// </summary>
	public void ShowTimeLabel(long time, UILabel timeLabel)
	{
		timeLabel.text = MUtils.GetHourMinuteSecondString(time);
	}

	/// <summary>
	/// Same pattern as the pet countdown, but with no function or null check here. The label shows
	/// only while luck is positive, and the remaining time is luckLastTime plus the constant
	/// treasureHuntCountdown minus server now.
	/// </summary>
	public void SetTreasureEmptyLastTime(params object[] paras)
	{
		this.treasureLastTime.gameObject.SetActive(TreasureDataCenter.GetTreasureServerData().luck > 0);
		long duration = TreasureDataCenter.GetTreasureServerData().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();
		this.treasureCountdown.StartCountDown(duration, base.gameObject, "OnRequestTreasureData", UICountDownTimer.TimerType.SystemTime, 0L, null);
		this.treasureCountdown.SetShowTimeFunc(new UICountDownTimer.ShowTimeFunc(this.ShowTimeLabel));
	}

	/// <summary>
	/// Named by the treasure countdown. It asks for lottery info again only while luck is still
	/// positive.
	/// </summary>
	private void OnRequestTreasureData()
	{
		if (TreasureDataCenter.GetTreasureServerData().luck > 0)
		{
			LotteryCGMessage.CG_Show_Lottery(true);
		}
	}

	/// <summary>
	/// Needs both role info and strength/energy info, and logs and stops if either is missing. It
	/// stops silently if the level has no exp template. Each half runs only when its label is
	/// assigned, and then also writes its slider, so that slider must be assigned too.
	/// </summary>
	public void SetStrengthEnergy(params object[] paras)
	{
		if (RoleDataCenter.roleInfoData.roleInfoBean == null)
		{
			Debug.LogError("There is no player info data");
			return;
		}
		if (RoleDataCenter.strengthEnergyInfo == null)
		{
			Debug.LogError("There is no player strength and energy data");
			return;
		}
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(lv);
		if (playerExpTemplateVO == null)
		{
			return;
		}
		if (this.labelStrength != null)
		{
			int physical = RoleDataCenter.strengthEnergyInfo.physical;
			// The slider gets the raw ratio. For example, 130 of a 120 cap gives about 1.083.
			this.sliderStrenght.value = physical / (float)playerExpTemplateVO.physical;
			// Values above the level cap turn red. For example, 130 with a cap of 120 shows a red
			// "130 / 120", while 120 or less uses the green colour.
			if (physical > playerExpTemplateVO.physical)
			{
				// Text in square brackets is NGUI colour markup: [rrggbb] starts a colour and [-]
				// ends it.
				this.labelStrength.text = string.Format("[{0}]{1}[-] / {2}", new object[]
				{
					"ff0000",
					physical,
					playerExpTemplateVO.physical
				});
			}
			else
			{
				this.labelStrength.text = string.Format("[{0}]{1}[-] / {2}", new object[]
				{
					"44f601",
					physical,
					playerExpTemplateVO.physical
				});
			}
		}
		if (this.labelEnergy != null)
		{
			int energy = RoleDataCenter.strengthEnergyInfo.energy;
			this.sliderEnergy.value = energy / (float)playerExpTemplateVO.energy;
			// Energy above the cap turns red. Otherwise the blue colour is used.
			if (energy > playerExpTemplateVO.energy)
			{
				this.labelEnergy.text = string.Format("[{0}]{1}[-] / {2}", new object[]
				{
					"ff0000",
					energy,
					playerExpTemplateVO.energy
				});
			}
			else
			{
				this.labelEnergy.text = string.Format("[{0}]{1} / {2}", new object[]
				{
					"23b2ff",
					energy,
					playerExpTemplateVO.energy
				});
			}
		}
	}

	/// <summary>
	/// Enables and shows function button 19 together, or turns both off, using the one flag.
	/// </summary>
	public void SetMailRedPoint(bool visiable)
	{
		this.EnableFunctionBtn(19, visiable, visiable);
		TDDebug.LogUI("SetMailRedPoint" + visiable);
	}

	/// <summary>
	/// Clears only the static reference. Callbacks are removed in _OnClose.
	/// </summary>
	public override void ClearLogicRef()
	{
		MainCityUIPanel.instance = null;
	}

	/// <summary>
	/// Re-applies opened-function state to all five groups, then hides the pop-out so it starts
	/// collapsed.
	/// </summary>
	public void OnOpenedFunctionDataReceived()
	{
		this.topGroup.SetBtnStatusWithOpenedFunctionData();
		this.bottomGroup.SetBtnStatusWithOpenedFunctionData();
		this.rightGroup.SetBtnStatusWithOpenedFunctionData();
		this.leftGrup.SetBtnStatusWithOpenedFunctionData();
		this.equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
		this.equipOrnamnetGroup.gameObject.SetActive(false);
	}

	/// <summary>
	/// Flips topGroup's fold state and plays the matching rotation. An unfold plays the revert.
	/// </summary>
	public void OnTopFoldBtnClicked()
	{
		if (this.topGroup.isFloded)
		{
			this.topFoldBtnRotation.StartRevert();
			this.topGroup.Flod(false);
		}
		else
		{
			this.topFoldBtnRotation.StartFold();
			this.topGroup.Flod(true);
		}
	}

	public void OnHeroBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HeroPanel", new object[0]);
	}

	public void OnBagBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIBagPanel", new object[0]);
	}

	public void OnEquipmentCompoundBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/EquipmentBuildPanel", new object[0]);
	}

	public void OnEquipmentBagBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/EquipmentBagPanel", new object[0]);
	}

	/// <summary>
	/// Toggles the pop-out with a 0.2 s scale on launchAnimObj, keyed by this instance ID. When
	/// hidden it scales X from 0 to 1. When shown it scales from 1 to 0 and hides the group only in
	/// onComplete.
	/// </summary>
	public void OnEquipmentOrnamentCombineBtnClicked()
	{
		Vector3 start = (!this.equipOrnamnetGroup.gameObject.activeInHierarchy) ? new Vector3(0f, 1f, 1f) : Vector3.one;
		Vector3 end = (!this.equipOrnamnetGroup.gameObject.activeInHierarchy) ? Vector3.one : new Vector3(0f, 1f, 1f);
		VoidDelegate onComplete = null;
		if (this.equipOrnamnetGroup.gameObject.activeInHierarchy)
		{
			onComplete = new VoidDelegate(this.CloseCombineBtnGroup);
		}
		// Activated in both directions so the closing animation stays visible until
		// CloseCombineBtnGroup hides it.
		this.equipOrnamnetGroup.gameObject.SetActive(true);
		UIAnimCenter.StartAnim(base.GetInstanceID(), this.launchAnimObj.transform, start, end, CurveMethod.Scale_EastOut, 0.2f, onComplete, false);
	}

	/// <summary>
	/// Stops the pop-out animation started under this instance ID when this component is disabled.
	/// </summary>
	private void OnDisable()
	{
		UIAnimCenter.StopAnim(base.GetInstanceID());
	}

	/// <summary>
	/// onComplete target of the closing animation. It hides the pop-out group.
	/// </summary>
	private void CloseCombineBtnGroup()
	{
		this.equipOrnamnetGroup.gameObject.SetActive(false);
	}

	public void OnEquipmentBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/EquipListPanel", new object[0]);
	}

	public void OnStoreBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/TotalShop", new object[0]);
	}

	public void OnTaskBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/TaskPanel", new object[0]);
	}

	public void OnEnterOrnamentBagClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OrnamentBagPanel", new object[0]);
	}

	public void OnArtifactBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/ArtifactBagPanel", new object[0]);
	}

	public void OnMailBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/MailPanel", new object[0]);
	}

	/// <summary>
	/// Opens the recharge panel with the arguments 2 and the next VIP level, which is the current
	/// level plus 1.
	/// </summary>
	public void OnVipBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", new object[]
		{
			2,
			RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1
		});
	}

	public void OnOperationActivityBtnClick()
	{
		OperationActivityDataCenter.RequestOperationActivityStaticData();
	}

	public void OnRankingBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/TotalRankingPanel", new object[0]);
	}

	public void OnGodBeastBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/PetPanel", new object[0]);
	}

	public void OnBettingBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/BettingPanel", new object[0]);
	}

	public void OnGrowthFundBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/GrowthFundPanel", new object[0]);
	}

	/// <summary>
	/// The open-charge message is sent before the pay-center check, so it goes out even when the
	/// check fails and the panel stays closed.
	/// </summary>
	public void OnRechargeBtnClicked()
	{
		ChargeCGMessage.CG_Open_Charge(true);
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.EmFunctionID_PayCenter, false))
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", new object[0]);
	}

	/// <summary>
	/// As with recharge, the first-charge message is sent before the FirstPay check.
	/// </summary>
	public void OnFirstRechargeBtnClicked()
	{
		ChargeCGMessage.CG_Open_First_Charge(true);
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.EmFunctionID_FirstPay, false))
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/FirstChargePanel", new object[0]);
	}

	/// <summary>
	/// Opens the month card panel only if the MonthCard function is opened. The check's tips flag
	/// is false.
	/// </summary>
	public void OnMonthCardBtnClicked()
	{
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.EmFunctionID_MonthCard, false))
		{
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/MonthCardPanel", new object[0]);
	}

	public void OnRoleDetailBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/SetUpPanel", new object[0]);
	}

	public void OnActivityBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/ActivityPanel", new object[0]);
	}

	public void OnDailyTaskClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskPanel", new object[0]);
	}

	/// <summary>
	/// Opens the same month card panel as OnMonthCardBtnClicked, but without the function check.
	/// </summary>
	public void OnMonthCardClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/MonthCardPanel", new object[0]);
	}

	/// <summary>
	/// If LIMIT_RECRUIT is not open, pops the closed tip instead of opening the panel.
	/// </summary>
	public void OnTimeLimitedActivityBtnClick()
	{
		bool isOpen = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT);
		if (!isOpen)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("limit_recruit_close"), true, "ffffff");
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/UILimitRecruitPanel", new object[0]);
	}

	/// <summary>
	/// Uses the same closed tip as the limited recruit button, but checks NEWLIMIT_RECRUIT.
	/// </summary>
	public void OnNewLimitRecruitBtnClick()
	{
		bool isOpen = OperationActivityDataCenter.IsActivityOpen(ActivityType.NEWLIMIT_RECRUIT);
		if (!isOpen)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("limit_recruit_close"), true, "ffffff");
			return;
		}
		UIPanelManagerLocal.instance.OpenPanel("City/OperationLimitGodHeroPanel", new object[0]);
	}

	public void OnCompetionBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", new object[0]);
	}

	public void OnFormationBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel", new object[0]);
	}

	/// <summary>
	/// Passes the current wave ID from HangUpDataCenter to the level panel.
	/// </summary>
	public void OnInstanceBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", new object[]
		{
			HangUpDataCenter.getInstance().waveId
		});
	}

	public void OnTreasureBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel", new object[0]);
	}

	/// <summary>
	/// Only sends the club ID request. No panel is opened here.
	/// </summary>
	public void OnArmyBtnClicked()
	{
		ClubCGMessage.CG_Get_Club_Id(true);
	}

	public void OnClubBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/RecruitUIpanel", new object[0]);
	}

	public void OnDirectionalRecruitBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/DirectionalRecruitEntranceUIpanel", new object[0]);
	}

	/// <summary>
	/// Sends the fee-level info request and opens the panel in the same call with whatever
	/// lvRedPacketMsg holds at that moment.
	/// </summary>
	public void OnLvRedPacketClicked()
	{
		ChargefeeCGMessage.CG_FeeLv_Info(true);
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel_spokesperson", new object[]
		{
			CashRedPacketType.LevelRedPacket,
			OperationActivityDataCenter.lvRedPacketMsg
		});
	}

	public void OnSignInClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/SignInPanel", new object[0]);
	}

	public void OnStarPacketClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacket_star", new object[0]);
	}

	public void OnSendPacketClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacket_backmoney", new object[0]);
	}

	public void OnRouletteClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/RoulettePanel", new object[0]);
	}

	public void OnSetUpClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/SetUpPanel", new object[0]);
	}

	/// <summary>
	/// The exchange opens only while its remaining time is above 0. Zero or less pops the
	/// exchange-over tip.
	/// </summary>
	public void OnExchangeBtnClicked()
	{
		bool isOpen = false;
		float instanceMaterialExchangeRemianTime = ActivitydataCenter.instanceMaterialExchangeRemianTime;
		isOpen = (instanceMaterialExchangeRemianTime > 0f);
		if (isOpen)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/OperationActivityInstanceMaterialExchangePanel", new object[0]);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Exchange_is_over"), true, "ffffff");
		}
	}

	/// <summary>
	/// The best-sell panel opens only while its remaining time is above 0. Otherwise the
	/// out-of-date tip is shown.
	/// </summary>
	public void OnBestSellBtnClicked()
	{
		long bestSellRemainTime = ChargeDataCenter.GetBestSellRemainTime();
		if (bestSellRemainTime > 0L)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/PreferentialRewardsPanel", new object[0]);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("BestSell_OutOfDate"), true, "ffffff");
		}
	}

	public void OnGoldenEggBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationGoldenEggPanel", new object[0]);
	}

	public void OnLevelRecommendBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationLevelRecommendedPanel", new object[0]);
	}

	/// <summary>
	/// Sends the show-level-preferential message instead of opening a panel directly.
	/// </summary>
	public void OnLevelPreferentialBtnClicked()
	{
		RoleCGMessage.CG_Show_Level_Preferential(true);
	}

	public void OnStageGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationSecondsKillPanel", new object[0]);
	}

	public void OnLimitTimeOfferClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationLimitedTimeOffersPanel", new object[0]);
	}

	public void OnHappyGoClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationHappyGoPanel", new object[0]);
	}

	public void OnNextNewFunctionBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/NextNewFunctionPanel", new object[0]);
	}

	/// <summary>
	/// Requests the club ID, then names the club war panel to open on the next scene change.
	/// </summary>
	public void OnClubWarBtnClicked()
	{
		ClubCGMessage.CG_Get_Club_Id(true);
		Main.SetChangeScenePanel("Club/ClubWarMainPanel");
	}

	public void OnQQBlueVipGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_BlueDiamondGiftBagPanel", new object[0]);
	}

	public void OnQQBlueVipRenewBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_BlueDiamondRenewalPanel", new object[0]);
	}

	public void OnQQGameGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_TencentHallPanel", new object[0]);
	}

	public void OnQQYellowDiamondDailyGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_YellowDiamondDailyGiftPanel", new object[0]);
	}

	public void OnQQYellowDiamondNewPlayerGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_YellowDiamondNewPlayerGiftPanel", new object[0]);
	}

	public void OnQQYellowDiamondLevelUpGiftBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/z_YellowDiamondLvUpGiftPanel", new object[0]);
	}

	public void OnChaosBelleBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationChaosBellePanel", new object[0]);
	}

	public void OnGoldListRankingClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/GoldListRankingSelectPanel", new object[0]);
	}

	public void OnEquipExchangeBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/EquipExchangePanel", new object[0]);
	}

	public void OnHugeAwardArriveBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HugeAwardArrivePanel", new object[0]);
	}

	public void OnFaceBookBtnClicked()
	{
	}

	public void OnTestBtnClicked()
	{
	}

	public void OnTestBtnHeroHandleBook()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HeroHandBookPanel", new object[0]);
	}

	public void OnTestBtnHeroCompound()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HeroCompoundPanel", new object[0]);
	}

	public void OnWorldBossBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/WorldBossUIPanel", new object[0]);
	}

	public void OnMysteryLandBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandMainPanel", new object[0]);
	}

	public void OnFeedbackBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/OperationGreatFeedbackPanel", new object[0]);
	}

	public void OnYearBossBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/HitDesignerPanel", new object[0]);
	}

	public void OnSurveyBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/SurveyPanel", new object[0]);
	}

	public void OnServiceBtnClick()
	{
		// Hands off to PlatformManager's service question entry.
		PlatformManager.EnterServiceQuestion();
	}

	public void OnUseCenterBtnClick()
	{
		PlatformManager.OpenBBS();
	}

	public void OnTalkBtnClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UITalkPanel", new object[0]);
	}
}
