/*
 * One row in a list of sources for a material. SetData hides or fills the row, splits the go-to
 * target into panelName and an optional pageId, and shows either the go-to button or a not-open
 * tip. SetLevelInfo adds a remaining/total play count for stage targets. If the level records are
 * missing it requests them once, and OnBattleLevelInfoReceived fills the count again when they
 * arrive. OnPanelClosed removes that callback, and OnGoToBtnClicked sends the click to the
 * matching scene or panel, closing the material origin panel in most branches.
 */
using UnityEngine;
using System;

public class MaterialOriginListItem : MonoBehaviour 
{
	public UIImageCtrl icon;
	public UILabel section;
	public UILabel way;
	public GameObject goToBtn;
	public GameObject functionUnopenTip;
	//副本剩余次数
	public UILabel instancePlayTimes;

	string panelName;
	int pageId;

	bool hasRequireLevelInfo = false;
	 
	/// <summary>
	/// Unregisters only when SetLevelInfo made a request, and clears the flag so a later fill can
	/// request again.
	/// </summary>
	public void OnPanelClosed(){
		if(hasRequireLevelInfo == true){
			hasRequireLevelInfo = false;
			DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO,OnBattleLevelInfoReceived);
		}
	}

	public void SetData(OriginData data){
		// A missing or empty goTo or a missing originA hides the row; a sign-in target is also
		// hidden while SignInLogic says sign-in is not shown.
		if (data.goTo == null || data.originA == null)
		{
			gameObject.SetActive(false);
			return;
		}
		if(data.goTo == string.Empty){
			gameObject.SetActive(false);
			return;
		}
		if(data.goTo == "City/SignInPanel")
		{
			if(!SignInLogic.IsSignInShow())
			{
			   gameObject.SetActive(false);
			   return;
			}
		}

		gameObject.SetActive(true);
		icon.SetImage(data.iconId);
		string szText = StormLocalization.Get(data.originA);
		// The localized text holds section and way separated by '|', so "Stage 3|Drop" gives
		// section "Stage 3" and way "Drop", and text without '|' leaves the way blank.
		string[] strs = szText.Split('|');
		section.text = strs[0];
		if(strs.Length > 1)
		{
			way.text = strs[1];
		}
		else
		{
			way.text = string.Empty;
		}

		if (string.IsNullOrEmpty(data.goTo))
		{
			panelName = string.Empty;
			pageId = -1;
		}
		else
		{
			// goTo is "panel" or "panel,page": "City/UIFbLevelPanel,10203" gives that panel and
			// pageId 10203, and a page that fails to parse becomes -1.
			string[] ss = data.goTo.Split(',');
			panelName = ss[0];
			if(ss.Length > 1){
				pageId = PraseInt(ss[1],-1);
			}else{
				pageId = -1;
			}
		}
		//检查该功能是否已经开启
		bool condition = false;
		// For the stage panel the page id is a wave id, and the button opens once the player's
		// best wave of that kind (maxWave for normal stages, maxWaveEssence otherwise) has reached
		// it; other targets check the function id parsed from goToArgument.
		if(panelName == "City/UIFbLevelPanel")
		{
			if(pageId <= 0){
				//进入副本的条件永远满足（选取vip文件中一个vip权限）
				condition = true;
			}else{
				BattleNormalSetVO battleSetVo = BattleNormalSetVODataCenter.GetTemplateVO(pageId,true);
				if (EnumCollection.IsNormal(battleSetVo))
				{
					condition = (pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave);
				}
				else
				{
					condition = (pageId <= RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
				}
			}
		}
		else 
		{
			condition = RoleDataCenter.IsFunctionOpened(PraseInt(data.goToArgument,-1));
		}

		// With no panel name, both the button and the tip stay hidden.
		if(string.IsNullOrEmpty(panelName))
		{
		    goToBtn.SetActive(false);
			functionUnopenTip.SetActive(false);
		}
		else
		{
			goToBtn.SetActive(condition);
			functionUnopenTip.SetActive(!condition);
		}
			SetLevelInfo();
	}

	private void SetLevelInfo()
	{
		// Counts apply only to the stage panel with a page id; every other row gets an empty count
		// label.
		if (panelName != "City/UIFbLevelPanel"||pageId==-1)
		{
			instancePlayTimes.text = string.Empty;
		}
		else
		{
			int waveId = pageId;

			BattleNormalSetVO battleSetVo = BattleNormalSetVODataCenter.GetTemplateVO(waveId, true);
			if (battleSetVo == null)
				return;

			// Waves are grouped into levels by hundreds, so wave 10203 belongs to level 102.
			int levelId = waveId / 100;
		    
			int remainWaveTimes = battleSetVo.rePlayTimes;// 基础总次数
			int cur = 0;// 剩余次数
			// Normal stages not yet reached show the full count; a reached wave needs its level's
			// records, which are requested once if absent, and cur stays 0 until the callback runs
			// this method again.
			if (EnumCollection.IsNormal(battleSetVo))
			{
				if (waveId <= RoleDataCenter.roleInfoData.roleWarBean.maxWave)
				{
					if (!BattleFieldDataCenter.IsExistLevelInfo(levelId))
					{
						//发送数据请求
						if (hasRequireLevelInfo == false)
						{
							hasRequireLevelInfo = true;
							DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnBattleLevelInfoReceived, true);
						}
						
					}
					else
					{
						WaveInfo wVO = BattleFieldDataCenter.GetWaveStateInfo(levelId, waveId);
						if (wVO != null)
						{
							cur = remainWaveTimes - wVO.num;
						}
					}
				}
				else
				{
					cur = remainWaveTimes;
				}
				
			}
			else if (EnumCollection.IsElite(battleSetVo))
			{
				// Elite and nightmare stages look up their record by the stage's waveID and count
				// a missing record as zero plays.
				WaveInfo wVO = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleSetVo.waveID);
				cur = battleSetVo.rePlayTimes - (wVO == null ? 0 : wVO.num);
				remainWaveTimes = battleSetVo.rePlayTimes;
			}
			else if (EnumCollection.IsNightmare(battleSetVo))
			{
				WaveInfo wVO = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleSetVo.waveID);
				cur = battleSetVo.rePlayTimes - (wVO == null ? 0 : wVO.num);
				remainWaveTimes = battleSetVo.rePlayTimes;
			}
			string leaveWaves = string.Empty;
			// cur is coloured green while plays remain and red at zero or below, for example a
			// green 3 followed by /5, and goes into the localized template before the label moves
			// to the right end of the section label.
			if (remainWaveTimes > 0)
			{
				instancePlayTimes.gameObject.SetActive(true);
                    if (cur > 0)
                    {
						leaveWaves = string.Format("[5eff19]{0}[-]/{1}", cur, remainWaveTimes);
                    }
                    else
                    {
						leaveWaves = string.Format("[ff1800]{0}[-]/{1}", cur, remainWaveTimes);
                    }

				instancePlayTimes.text = String.Format(StormLocalization.Get("MaterialOrigin_InstancePlayTimes"), leaveWaves);
				Vector3 vectorPlay = section.transform.localPosition;
				vectorPlay.x += section.localSize.x;
				instancePlayTimes.transform.localPosition = vectorPlay;
			}
			else
			{
				// A stage with no base plays hides the count label entirely.
				instancePlayTimes.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns defValue, logging the exception, for text Convert.ToInt32 rejects; a null string
	/// gives 0 rather than an error.
	/// </summary>
	private int PraseInt(string str,int defValue){
		try{
			return Convert.ToInt32(str);
		}catch(Exception e){
			Debug.LogError("catch an exception below:");
			Debug.LogException(e);
			return defValue;
		}
	}

	public void OnBattleLevelInfoReceived(params object[] args)
	{
		// Ignores the callback once the row points at another panel, and refreshes only when the
		// current page's level has arrived.
		if (panelName != "City/UIFbLevelPanel")
			return;
		if (BattleFieldDataCenter.IsExistLevelInfo(pageId/100))
		{
			SetLevelInfo();
		}
	}
	
	/// <summary>
	/// Raises the go to button clicked event.
	/// </summary>
	public void OnGoToBtnClicked(){
		// Arena targets need the arena function: the arena panel itself starts its scene, while
		// the shop opens as a panel.
		if (panelName == "City/ArenaPanel" || panelName == "City/ArenaShop")
		{
			if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Arena,false))
			{
				if (panelName == "City/ArenaPanel")
				{
					Main.StartArenaScene();
				}
				else
				{
					UIPanelManagerLocal.instance.OpenPanel(panelName, pageId);
					UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", false);
				}
			}
			return;
		}

		if ( panelName == "City/InfiniteTowerPanel")
		{
			if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.InfiniteTower, false))
			{
				Main.StartTowerScene();
			}
			return;
		}

		// The activity panel is blocked with a tip unless the carnival activity button is shown;
		// when it is shown, control falls through to the general handling below.
		if (panelName == "City/ActivityPanel")
		{
			if (!OperationActivityDataCenter.IsShowActivityBtn((int)ActivityType.CarnivalShake))
			{
				UIPopTipsManager.PopText(StormLocalization.Get("desID104"));
				return;
			}
		}

		if (panelName == "City/CombineShopPanel")
		{
			//书店fuc
			int fucId = -1;
			// The page id picks the shop function to check; pages 2 and 4 share 47, which also
			// needs a positive clubId and otherwise sends a club id request instead of opening.
			switch (pageId)
			{
				case 0:
					fucId = 12;
					break;
				case 1:
					fucId = 27;
					break;
				case 2:
				case 4:
					fucId = 47;
					break;
				case 3:
					fucId = 93;
					break;
				case 5:
					fucId = 101;
					break;
				case 6:
					fucId = 106;
					break;
				case 7:
					fucId = 115;
					break;
				case 8:
					fucId = 131;
					break;
				default:
					fucId = 27;
					break;
			}
			if (RoleDataCenter.IsFunctionOpenedAndShowTips(fucId,false))
			{
				if (fucId == 47 && RoleDataCenter.roleInfoData.roleInfoBean.clubId <= 0)
				{
					ClubCGMessage.CG_Get_Club_Id();
					return;
				}
				if (pageId > -1)
				{
					UIPanelManagerLocal.instance.OpenPanel(panelName,pageId);
				}
				else
				{
					UIPanelManagerLocal.instance.OpenPanel(panelName);
				}
				UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
			}				
			return;
		}

		if (panelName == "Competition/CompetitionPanel")
		{
			// Without contest data it requests the data and marks the panel as opening instead of
			// showing it; otherwise signed-up players get page 1 unless the status is one of the
			// listed settlement or betting states.
			if (!CompetitionDataCenter.HasDataInfo())
			{
				ContestCGMessage.CG_Get_MainContestInfo();
				ContestCGMessage.CG_Get_ContestStatus();
				CompetitionDataCenter.isOpenningPanel = true;
			}
			else
			{
				//排位赛没有结束，只能进入首页
				int pageIndex = 0;
				if (CompetitionDataCenter.HasSignUp && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF && CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
				{
					pageIndex = 1;
				}
				UIPanelManagerLocal.instance.OpenPanel(panelName, pageIndex);
				UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
			}
			return;
		}

		if (panelName == "City/UILimitRecruitPanel")
		{
			if (RoleDataCenter.IsFunctionOpened(FunctionOpenDefine.LIMIT_RECRUIT) &&
			    OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT))
			{
				UIPanelManagerLocal.instance.OpenPanel(panelName);
				UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("desID104"));
			}
			return;
		}
		
		if (panelName == "City/OperationLimitGodHeroPanel")
		{
			if (RoleDataCenter.IsFunctionOpened(FunctionOpenDefine.NEWLIMIT_RECRUIT) &&
			    OperationActivityDataCenter.IsActivityOpen(ActivityType.NEWLIMIT_RECRUIT))
			{
				UIPanelManagerLocal.instance.OpenPanel(panelName);
				UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("desID104"));
			}
			return;
		}

		//处理俱乐部内部逻辑
		if (UIPanelManagerBase.IsClubPanel(panelName))
		{
			// Inside the club the panel opens at once; elsewhere, if the club function is open,
			// the target is stored for the scene change and a club id request is sent.
			if (Main.IsInClub())
			{
				if (UIPanelManagerBase.IsClubPanelFunctionOpen(panelName,true))
				{
					if (pageId > -1)
					{
						UIPanelManagerLocal.instance.OpenPanel(panelName, pageId);
					}
					else
					{
						UIPanelManagerLocal.instance.OpenPanel(panelName);
					}
					UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
				}
			}
			else
			{
				if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Club,false))
				{
					if (pageId > -1)
					{
						Main.SetChangeScenePanel(panelName,pageId);
					}
					else
					{
						Main.SetChangeScenePanel(panelName);
					}
					ClubCGMessage.CG_Get_Club_Id();
				}

			}
			return;
		}

		//判断当前所在场景
		if(Main.IsInPVPCity ())
		{
			// From the PVP city the target is stored and the city scene started; elsewhere the
			// panel opens directly, with pageId passed twice when one is given.
			if (pageId > -1)
			{
				Main.SetChangeScenePanel(panelName,pageId);
			}
			else
			{
				Main.SetChangeScenePanel(panelName);
			}
			Main.StartCityScene();
		}
		else
		{
			if (pageId == -1)
			{
				UIPanelManagerLocal.instance.OpenPanel(panelName);
			}
			else
			{
				UIPanelManagerLocal.instance.OpenPanel(panelName,pageId,pageId);
			}
			UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel",false);
		}
	}
}
