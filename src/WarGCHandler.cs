/*
 * Handles the main battlefield messages. Normal, elite (Xtreme) and nightmare (HardWave) wave
 * data, along with star-reward and first-kill info, are stored in BattleFieldDataCenter. Battle
 * starts go to Main. GC_War_End sends a finished battle's result to the club, peak-battle or
 * team-fight stores, or opens a sweep or settlement panel. Several handlers then push
 * BATTLE_FIELD_LEVEL_INFO through DynamicDataCenter so open battlefield pages refresh.
 * BattleFieldDataCenter.battleJieSuanMsg is shared state: GC_War_End stores the last settlement
 * there and uses it to drop a repeated result for the same wave. The file also builds the war
 * report sent back through WarCGMessage.
 */
using UnityEngine;

public class WarGCHandler
{
	public static void GC_War_Level(GC_War_Level_Msg msg)
	{
		BattleFieldDataCenter.SetNormalBattleInfo(msg);
	}

	public static void GC_War_Update_Level(GC_War_Update_Level_Msg msg)
	{
		BattleFieldDataCenter.UpdateNormalBattleInfo(msg.WaveInfo);
    }

	public static void GC_War_Start(GC_War_Start_Msg msg)
	{
		// The scene start is requested first. Helper heroes are then stored, and the level start
		// is logged under the wave id as text.
		Main.StartBattleScene(BattleType.NORMAL_BATTLE, msg.waveId);
		HeroDataCenter.SetHeroHelpList(msg.heroHelpInfoList);
		DataEyeUtil.GetInstance().DataEyeLevelBegin(msg.waveId.ToString());
	}

	//普通关卡(英雄战场)精英波次
	public static void GC_War_Xtreme_Info(GC_War_Xtreme_Info_Msg msg)
	{
		BattleFieldDataCenter.SetEliteBattleInfo(msg);
	}
	//更新普通关卡(英雄战场)精英波次
	public static void GC_UpdateWar_Xtreme_Info(GC_UpdateWar_Xtreme_Info_Msg msg)
	{
		BattleFieldDataCenter.UpdateEliteBattleInfo(msg.WaveInfoList);
	}
	//更新普通关卡(英雄战场)精英波次星级奖励信息
	public static void GC_UpdateEliteWar_Gift_Info(GC_UpdateEliteWar_Gift_Info_Msg msg)
	{
		BattleFieldDataCenter.UpdateEliteWaveGiftInfo(msg.eliteWaveGiftList);
	}

	//噩梦波次
	public static void GC_War_HardWave_Info(GC_War_HardWave_Info_Msg msg)
	{
		BattleFieldDataCenter.SetNightmareBattleInfo(msg);
	}

	//更新噩梦波次
	public static void GC_UpdateWar_HardWave_Info(GC_UpdateWar_HardWave_Info_Msg msg)
	{
		BattleFieldDataCenter.UpdateNightmareBattleInfo(msg.WaveInfoList);
	}

	//更新噩梦波次星级奖励信息
	public static void GC_UpdateHardWave_Gift_Info(GC_UpdateHardWave_Gift_Info_Msg msg)
	{
		BattleFieldDataCenter.UpdateNightmareWaveGiftInfo(msg.hardWaveGiftList);
	}

	public static void GC_War_End(GC_War_End_Msg msg)
	{
		// A null message is only logged. No panel, stats or data change happen.
		if (msg == null)
		{
			Debug.Log("Received Message GC_War_End Data is null! ");
			return;
		}
		//数据眼统计出产
		DataEyeUtil.GetInstance().DataEyeCoinGain(msg);
		// Integer division picks the leading digit group of the wave id. For example, 1000005 /
		// 1000000 = 1, so a fast (sweep) result for that wave opens the daily sweep panel, while
		// 2000005 gives 2 and falls through to the other checks.
		if((msg.waveId/1000000) == 1 && msg.isFast == 1)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/DailySaoDangResultPanel", new object[] { msg });
			return;
		}
		else if (Main.IsInClub() || Main.IsInClubBattle() || Main.IsInClubPveBattle() || Main.IsInClubPvpBattle())
		{
			ClubBattleDataCenter.ReceiveWarEnd(msg);
			return;
		}
		else if(Main.IsInWarHighestPveBattle())
        {
			WarhighestDataCenter.ReceiveWarEnd(msg);
			return;
		}
		else if (Main.IsInTeamFightingPveBattle())
		{
			TeamFightingDataCenter.ReceiveWarEnd(msg);
		}
		// A waveId of 0 skips the battlefield wave update.
		if (msg.waveId != 0)
		{
			BattleFieldDataCenter.UpdateWaveInfo(msg);
		}
		// Any other fast result opens the normal sweep result panel. It never reaches the
		// duplicate check or the settlement flow below.
		if (msg.isFast == 1)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/FbSaoDangResultpanel", new object[] { msg });
		}
		else
		{
			// If the stored settlement already has this waveId, the message is treated as a
			// repeat: an error is logged and nothing more is done. The comparison uses waveId
			// only.
			if (BattleFieldDataCenter.battleJieSuanMsg != null && BattleFieldDataCenter.battleJieSuanMsg.waveId == msg.waveId)
			{
				Debug.LogError("GC_War_End has received!");
				return;
			}
			// This stored message is what the result panels below receive, and what later calls
			// compare against.
			BattleFieldDataCenter.battleJieSuanMsg = msg;
			// Level complete/fail stats and the result panel only happen inside a PvE battle.
			// Outside one, the message is only stored.
			if (Main.IsInPveBattle())
			{
				if (msg.win == 1)
				{
					DataEyeUtil.GetInstance().DataEyeLevelComplete(msg.waveId.ToString());
				}
				else
				{
					DataEyeUtil.GetInstance().DataEyeLevelFail(msg.waveId.ToString(), string.Empty);
				}
                bool excuteDialog = false;  //battleWinDlg对话
                if (BattleFieldDataCenter.battleJieSuanMsg.win == 1 && LevelManagerBattle.instance != null)
                {
                    // On a win, the guide system is told the mission is complete. If the current
                    // guide template has presentation 3, that counts as the dialog having run;
                    // otherwise the battle-win dialog for this wave is tried.
                    BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MissionCompleted, Main.waveID);
                    BeginnersGuideTemplateVO vo = BeginnersGuideLogic.GetCurGuideTemplate();
                    excuteDialog = vo != null && vo.presentation == 3;
                    if (!excuteDialog)
                    {
                        excuteDialog = LevelManagerBattle.instance.TryOpenDialog(Main.waveID, EmDialogueType.battleWinDlg, -1);
                    }

                }
               
				// The settlement panel opens only when no win dialog ran. Normal and elite battles
				// use FbJieSuanUIpanel, daily battles use DailyResultPanel, and other battle types
				// open nothing here.
				if (!excuteDialog && LevelManagerBattle.instance != null)
				{
					if (Main.battleType == BattleType.NORMAL_BATTLE || Main.battleType == BattleType.ELITE_BATTLE)
					{
					    UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
					}
                    else if (Main.battleType == BattleType.DAILY_BATTLE)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("Battle/DailyResultPanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
                    }
				}
			}
		}
	}

	public static void GC_War_Info(GC_War_Info_Msg msg)
	{
		BattleFieldDataCenter.SetBattleFieldLevelInfo(msg);
	}

	//其他玩家英雄战场中进入（退出）的英雄
	public static void GC_War_Hero_In(GC_War_Hero_In_Msg msg)
	{
		BattleFieldDataCenter.ReceiveGCWarHeroIn(msg);
	}


	public static void GC_War_getReward(GC_War_getReward_Msg msg)
	{
		BattleFieldDataCenter.UpdateLevelStarAlreadyGetStateInfo(msg);
	}

	//战斗单波次信息
	public static void GC_Reset_WaveInfo(GC_Reset_WaveInfo_Msg msg)
	{
        // The true flag separates a reset from the single-wave update in GC_Update_WavePvp, which
        // passes false.
        BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo, true);
	}

	public static void GC_War_Report(GC_War_Report_Msg msg)
	{
	}

    /// <summary>
    /// 通知更新
    /// 单波次更新
    /// </summary>
    public static void GC_Update_WavePvp(GC_Update_WavePvp_Msg msg)
    {
        // The wave template decides where the update goes. Nightmare is checked before elite, and
        // a wave that is neither is handled like a normal wave reset.
        var template_vo = BattleNormalSetVODataCenter.GetTemplateVO(msg.WaveInfo.waveId, true);
        if (EnumCollection.IsNightmare(template_vo))
        {
            BattleFieldDataCenter.UpdateNightmareBattleWaveInfoSingle(msg.WaveInfo);
        }
        else if (EnumCollection.IsElite(template_vo))
        {
            BattleFieldDataCenter.UpdateSpecialBattleWaveInfoSingle(msg.WaveInfo);
        }
        else
        {
            BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo,false);
        }

        // Whichever branch ran, the battlefield pages refresh and the special-wave red point is
        // rechecked afterwards.
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
        
    }

	//单个拔旗英雄，全图mix内所有玩家可见(更新首杀信息)
	public static void GC_UpdateFirstKill_Info(GC_UpdateFirstKill_Info_Msg msg)
	{
		// The three category checks are separate ifs, so a template matching more than one
		// category updates each matching store. Waves with no template are skipped.
		foreach(WarFirstKillInfo item in msg.warFirstKillInfoList)
		{
			BattleNormalSetVO vo = BattleNormalSetVODataCenter.GetTemplateVO(item.waveId, true);
			if(vo != null)
			{
				if(EnumCollection.IsNightmare(vo))
				{
					BattleFieldDataCenter.UpdateNightmareFirstKillInfo(item);
				}
				if (EnumCollection.IsElite(vo))
				{
					BattleFieldDataCenter.UpdateEliteFirstKillInfo(item);
				}
				if (EnumCollection.IsNormalBoss(vo))
				{
					BattleFieldDataCenter.UpdateNormalFirstKillInfo(item);
				}
			}
		}
		// One refresh is pushed after the whole list is applied, even when the list is empty.
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);//刷新全部页面
	}

    /// <summary>
    /// 更新最大击杀数
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_UpdateMaxWaveCount_Info(GC_UpdateMaxWaveCount_Info_Msg msg)
    {
        BattleNormalSetVO vo = BattleNormalSetVODataCenter.GetTemplateVO(msg.maxWaveId, true);
        if (vo != null)
        {
            // The elite and nightmare flags from the template tell the store which wave type the
            // max fight count belongs to. If there is no template, the update is dropped.
            BattleFieldDataCenter.UpdateMaxFightCountInfo(EnumCollection.IsElite(vo), EnumCollection.IsNightmare(vo), msg.maxWaveId, msg.fightNum);
        }
    }
    /// <summary>
    /// 更新噩梦波驻军
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_StationedInfo(GC_Update_StationedInfo_Msg msg)
    {
        BattleFieldDataCenter.UpdateNightmareStationInfo(msg); 
    }
    /// <summary>
    /// 快速获取收益
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_QuickIncome_StationedInfo(GC_QuickIncome_StationedInfo_Msg msg)
    {
        BattleFieldDataCenter.UpdateNightmareStationGetReward(msg);
    }
    /// <summary>
    /// 驻军时间增加
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_AddTime_StationedInfo(GC_AddTime_StationedInfo_Msg msg)
    {
    }

    public static void GC_QuickGarrison_StationedInfo(GC_QuickGarrison_StationedInfo_Msg msg)
    {
        // Quick garrison reuses the nightmare battle info update with the wave list that comes
        // back.
        BattleFieldDataCenter.UpdateNightmareBattleInfo(msg.WaveInfoList);
    }

	public static void CG_War_Report(WaveRecord wr)
	{
		// A null record sends nothing.
		if (wr == null)
		{
			return;
		}
		string encryptToken = "123456Test";
		int warReportMonsterDeadNum = 0;
		// The dead-monster count is the sum of reportActor.dieCount over every hero entry in the
		// record; for example, heroes with 3 and 5 deaths give 8.
		foreach(WarReportHero warhero in wr.warReportHero)
		{
			warReportMonsterDeadNum += warhero.reportActor.dieCount;
		}
		int reportMonsterCallNum = wr.warReportUser.dt + wr.warReportUser.ct; //这个字段是怪物死了回调还是怪物复活回调，被我扩展成怪物唤起次数了
		WarCGMessage.CG_War_Report(wr.ep, encryptToken, warReportMonsterDeadNum, wr.stationedNum, wr.upLvNum, reportMonsterCallNum, wr.sellHeroNum, wr.goldNum,
			wr.warReportInfo, wr.warReportUser, wr.warReportHero, wr.warReportHeroCall, wr.warReportMonster, wr.warReportInteractSkill,true);
	}

	//离线奖励推送
	public static void GC_On_Hook_Info(GC_On_Hook_Info_Msg msg)
	{
		HangUpDataCenter.Refresh(msg);
	}

	//领取离线挂机奖励后服务器返回
	public static void GC_Get_On_Hook_Reward(GC_Get_On_Hook_Reward_Msg msg)
	{
		// The gain effects play only when feedback equals 1000; any other value does nothing.
		if(msg.feedback == 1000)
		{
			FbWaveDetailPanel.PlayResGainEffect();
			UIMoneyPanel.PlayCoinEffect();
		}
	}


	//用户成功选择挂机关卡服务端返回
	public static void GC_Change_On_Hook_WaveId(GC_Change_On_Hook_WaveId_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	//更改阵型
	public static void GC_Change_Battle_Array(GC_Change_Battle_Array_Msg msg)
	{
	    
	}

	public static void GC_Init_Battle_Array(GC_Init_Battle_Array_Msg msg)
	{
        // The hero keys list is converted to an array before being handed to CommonFormation.
        CommonFormation.Receive(msg.battleType, msg.heroKeys.ToArray());
	}

	public static void GC_Get_War_Star_Reward(GC_Get_War_Star_Reward_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.GET_STAR_REWARD, new object[] { msg });
	}

	public static void GC_Show_War_Star_Reward(GC_Show_War_Star_Reward_Msg msg)
	{
		// The list of claimed star reward ids is replaced as a whole before the battlefield pages
		// refresh.
		BattleFieldDataCenter.starRewardGotIds = msg.ids;
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	//login
	public static void GC_GetInto_Fight_Scene(GC_GetInto_Fight_Scene_Msg msg)
	{
        
	}


    //登陆单个战斗通知场景加载(废弃)
	public static void GC_Leave_Fight_Scene(GC_Leave_Fight_Scene_Msg msg)
	{
        
	}


    //combat+first
    /// <summary>
	/// 通知登陆单个战斗开始(废弃)
	/// </summary>
	public static void GC_Start_Fight(GC_Start_Fight_Msg msg)
	{
	   
	}



    //登陆战斗第二次启动(废弃)
	public static void GC_Restart_Fight(GC_Restart_Fight_Msg msg)
	{
      
	}
    
}
