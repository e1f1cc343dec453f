/*
 * Runs the world boss reward screen as a chain of animations. SetWorldBossData hides every widget
 * and stores the result. When the title finishes it leads to the award grid (skipped in club PvP),
 * then to the replay and OK buttons, which pick a re-fight, buy or greyed buy button from the
 * current boss info. Showing the re-fight or buy button also requests fresh boss info with
 * UpdateBossDetailInfo as callback, which re-picks among the same buttons until OnClosePanel
 * removes it. The button handlers leave for the city or club scene, replay the battle or send a
 * new boss battle request.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossResultRewardPanel : MonoBehaviour
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;
    public FbJieSuanWinBtnAnimation reFightBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesNormalBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesGrayBtnAnimation;
    public AwardGridCtrl awardGrid;
    public UILabel lblHarm;
    public UILabel lblLeftBlood;
    public UILabel lblLeftFightTimes;
    public UILabel lblLeftBuyTimes;
    public UILabel lblLeftBuyTimesGrey;
    public UILabel lblBuyFightTimesCostDiamond;

    /// <summary>
    /// Set by SetWorldBossData and read later by ShowAwardGrid for gold, boss id and hurt.
    /// </summary>
    private GC_Boss_battle_reward_Msg worldBossresultMsg;
    //奖励显示数据
    private System.Collections.Generic.List<RewardData> rewardDataLst = new System.Collections.Generic.List<RewardData>();

    public bool test;
    /// <summary>
    /// Test hook: setting test re-runs SetWorldBossData from the shared result on the next frame,
    /// once.
    /// </summary>
    void Update()
    {
        if (test)
        {
            SetWorldBossData(PvpDataCenter.worldBossBattleResult);
            test = false;
        }
    }

    /// <summary>
    /// Hides the stat labels and every animated widget so the chain starts from a blank screen;
    /// label texts and the fight-times labels are left untouched.
    /// </summary>
    void InitUI()
    {
        lblHarm.gameObject.SetActive(false);
        lblLeftBlood.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        titleAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        replayBtnAnimation.gameObject.SetActive(false);
        reFightBtnAnimation.gameObject.SetActive(false);
        buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
        buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
    }

    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        //获取结果
        SetWorldBossData(PvpDataCenter.worldBossBattleResult);
    }

    public void OnClosePanel()
    {
        // Drops the callback registered by ShowReFightBtn or
        // ShowBuyFightTimesCostDiamondNormalBtn, so a later boss info reply no longer updates this
        // hidden panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo);
        gameObject.SetActive(false);
    }

    public void SetWorldBossData(GC_Boss_battle_reward_Msg result)
    {
        // InitUI runs before the null check, so a missing result still leaves every widget hidden.
        InitUI();

        worldBossresultMsg = result;
        if (result == null)
        {
            UnityEngine.Debug.LogError("There is no worldBoss battle resutl");
            return;
        }

        ShowTitle();
    }

    public void SetWarhighestData(GC_War_End_Msg result)
    {
        InitUI();
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        // In club PvP the award grid is skipped and the title goes straight to the replay and OK
        // buttons.
        if (Main.IsInClubPvpBattle())
        {
            titleAnimation.Play(ShowReplayBtn);
        }
        else
        {
            titleAnimation.Play(ShowAwardGrid);
        }        
    }

    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.Play(3,ShowAwardGrid);
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);

        // The list keeps its single entry across calls: it is created once with reward id 0 and
        // kind 1, and only its count is refreshed with the message's gold each time.
        if (rewardDataLst.Count == 0)
        {
            RewardData data = new RewardData();
            data.rewardId = 0;
            data.rewardKind = 1;
            rewardDataLst.Add(data);
        }

        rewardDataLst[0].rewardCount = worldBossresultMsg.gold;
        awardGrid.ShowAwards(rewardDataLst,false,false);
        lblHarm.gameObject.SetActive(true);

        WorldBossTemplateVO vo = WorldBossTemplateVODataCenter.GetTemplateVO(worldBossresultMsg.bossId);
        // Damage as a percent of the template's hp, raised to 1 when it truncates to 0 but hurt is
        // positive, so hurt 5 against hp 1000, under 1 percent, shows 1% instead of 0%.
        float harmPrecent = (worldBossresultMsg.hurt*100)/vo.hp;
        if ((int)harmPrecent == 0 && worldBossresultMsg.hurt > 0)
        {
            harmPrecent = 1;
        }
        lblHarm.text = string.Format("{0}{1}%({2})", StormLocalization.Get("WorldBossResult_HarmValue"), harmPrecent, worldBossresultMsg.hurt);

        lblLeftBlood.gameObject.SetActive(true);
        // Remaining boss hp as a percent of template hp, multiplied as a long; it is raised to 1
        // when it truncates to 0 and this battle's hurt is positive.
        float leftBloodCount = (WorldBossDataCenter.curWorldBossInfo.hp*100L)/vo.hp;
        if ((int)leftBloodCount == 0 && worldBossresultMsg.hurt > 0)
        {
            leftBloodCount = 1;
        }
        lblLeftBlood.text = string.Format("{0}%",leftBloodCount);

        // When the grid animation ends, the replay and OK buttons follow.
        awardGridAnimation.Play(ShowReplayBtn);
    }

    public void ShowReplayBtn()
    {
        replayBtnAnimation.Play(true);
        ShowOKBtn();
    }

    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true);
        // Follow-up buttons appear only when openBossBattle is 2: a re-fight button while fights
        // remain, otherwise a buy button if another purchase is allowed, else a greyed buy button.
        if (WorldBossDataCenter.curWorldBossInfo.openBossBattle == 2)
        {
            if (WorldBossDataCenter.curWorldBossInfo.surplustimes > 0)
            {
                lblLeftFightTimes.text = WorldBossDataCenter.curWorldBossInfo.surplustimes.ToString();
                ShowReFightBtn();
            }
            else
            {
                VipPrivilegeTemplateVO vipPrivilegeVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
                WorldBossBuy worldBossBuyVo = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.curWorldBossInfo.vipbuytimes + 1);
                // A purchase is allowed when a price template exists for purchase number
                // vipbuytimes + 1 and the VIP limit is above vipbuytimes; bossBuyCount 3 with
                // vipbuytimes 1 shows 2/3 and the price of purchase 2.
                if (worldBossBuyVo != null && vipPrivilegeVo != null && vipPrivilegeVo.bossBuyCount > WorldBossDataCenter.curWorldBossInfo.vipbuytimes)
                {
                    lblBuyFightTimesCostDiamond.text = worldBossBuyVo.price.ToString();
                    lblLeftBuyTimes.text = string.Format("{0}/{1}", vipPrivilegeVo.bossBuyCount - WorldBossDataCenter.curWorldBossInfo.vipbuytimes, vipPrivilegeVo.bossBuyCount);
                    ShowBuyFightTimesCostDiamondNormalBtn();
                }
                else
                {
                    // The grey label gets the remaining/limit text only when VIP data exists;
                    // otherwise it keeps its earlier text.
                    if (vipPrivilegeVo != null)
                    {
                        lblLeftBuyTimesGrey.text = string.Format("{0}/{1}", vipPrivilegeVo.bossBuyCount - WorldBossDataCenter.curWorldBossInfo.vipbuytimes, vipPrivilegeVo.bossBuyCount);
                    }
                    ShowBuyFightTimesCostDiamondGrayBtn();
                }
            }
        }
    }

    /// <summary>
    /// Callback for the boss info request: repeats ShowOKBtn's choice with refreshed data, but
    /// first hides the competing buttons, since any of them may already be showing.
    /// </summary>
    private void UpdateBossDetailInfo(params object[] obj)
    {      
        //显示剩余次数
        if (WorldBossDataCenter.curWorldBossInfo.openBossBattle == 2)
        {
            if (WorldBossDataCenter.curWorldBossInfo.surplustimes > 0)
            {
                lblLeftFightTimes.text = WorldBossDataCenter.curWorldBossInfo.surplustimes.ToString();
                buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
                buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
                reFightBtnAnimation.Play(true);
            }
            else
            {
                //已购买次数的花费
                VipPrivilegeTemplateVO vipPrivilegeVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
                WorldBossBuy worldBossBuyVo = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.curWorldBossInfo.vipbuytimes + 1);
                if (worldBossBuyVo != null && vipPrivilegeVo != null && vipPrivilegeVo.bossBuyCount > WorldBossDataCenter.curWorldBossInfo.vipbuytimes)
                {
                    lblBuyFightTimesCostDiamond.text = worldBossBuyVo.price.ToString();
                    lblLeftBuyTimes.text = string.Format("{0}/{1}", vipPrivilegeVo.bossBuyCount - WorldBossDataCenter.curWorldBossInfo.vipbuytimes, vipPrivilegeVo.bossBuyCount);
                    reFightBtnAnimation.gameObject.SetActive(false);
                    buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
                    buyFightTimesNormalBtnAnimation.Play(true);
                }
                else
                {
                    reFightBtnAnimation.gameObject.SetActive(false);
                    buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
                    ShowBuyFightTimesCostDiamondGrayBtn();
                }
            }
        }
    }

    public void ShowReFightBtn()
    {
        reFightBtnAnimation.Play(true);
        // Registers UpdateBossDetailInfo for boss info, so the button choice is corrected once
        // fresh data arrives.
        DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo, true);
    }

    public void ShowBuyFightTimesCostDiamondNormalBtn()
    {
        buyFightTimesNormalBtnAnimation.Play(true);
        DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo, true);
    }

    public void ShowBuyFightTimesCostDiamondGrayBtn()
    {
        // Unlike the other two buttons, the greyed one does not request fresh boss info.
        buyFightTimesGrayBtnAnimation.Play(true);
    }

    public void OnBtnReplayClicked()
    {
        LevelManagerPVP.instance.Replay();
        UIPanelManagerLocal.instance.ClosePanel("Battle/WorldBossResultPanel",false);
    }

    public void OnBtnOKClicked()
    {
        // Clears the stored battle result before leaving; outside club PvP the city scene is also
        // told to open the world boss panel.
        if (Main.IsInClubPvpBattle())
        {
            ClubBattleDataCenter.warEndMsg = null;
            Main.StartClubBattleScene();
        }
        else
        {
            PvpDataCenter.worldBossBattleResult = null;
            Main.SetChangeScenePanel("City/WorldBossUIPanel");
            Main.StartCityScene();
        }    
    }

    public void OnBtnReFightClicked()
    {
        if (WorldBossDataCenter.curWorldBossInfo != null)
        {
            if (WorldBossDataCenter.curWorldBossInfo.surplustimes > 0)
            {
                // The remaining count is lowered locally before the battle request is sent, so a
                // second tap sees the lower count.
                WorldBossDataCenter.curWorldBossInfo.surplustimes--;
                PvpDataCenter.pvpType = EmPVPType.WorldBoss;
                BossCGMessage.CG_Boss_battle(WorldBossDataCenter.curWorldBossInfo.code);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"));
            }
        }
    }

    public void OnBtnBuyFightTimesClicked()
    {
        if (WorldBossDataCenter.curWorldBossInfo != null)
        {
            VipPrivilegeTemplateVO vipPrivilegeVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
            WorldBossBuy worldBossBuyVo = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.curWorldBossInfo.vipbuytimes + 1);
            // Buying applies only when no fights remain and a price exists for the next purchase;
            // with too few diamonds the material origin panel for diamonds opens instead of a
            // confirmation.
            if (worldBossBuyVo != null && WorldBossDataCenter.curWorldBossInfo.surplustimes <= 0)
            {
                if (vipPrivilegeVo != null && vipPrivilegeVo.bossBuyCount - WorldBossDataCenter.curWorldBossInfo.vipbuytimes > 0)
                {
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < worldBossBuyVo.price)
                    {
                        UIPanelManagerGlobal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
                    }
                    else
                    {
                        string refreshTips = string.Format(StormLocalization.Get("worldBoss_BuyFight_Notice"), worldBossBuyVo.price);
                        ShowSecondNoticeOrNot(refreshTips);
                    }
                }
                else
                {
                    MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
                }
            }
        }
    }

    private void ShowSecondNoticeOrNot(string refreshTips)
    {
        // noticBuyFightCost decides whether the player confirms the price in a prompt first; the
        // prompt's OK calls OnGoldBuyTimesOK.
        if (WorldBossDataCenter.noticBuyFightCost)
        {
            var panel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", refreshTips, EMPTYPROMPTTYPE.worldbossBuyFightTimes) as UILogPromptPanel;
            panel.SetClickFunc(OnGoldBuyTimesOK, null);
        }
        else
        {
            OnGoldBuyTimesOK();
        }
    }

    public void OnGoldBuyTimesOK()
    {
        // Sets the PvP type and sends the battle request for the current boss; unlike the re-fight
        // path it leaves surplustimes unchanged.
        PvpDataCenter.pvpType = EmPVPType.WorldBoss;
        BossCGMessage.CG_Boss_battle(WorldBossDataCenter.curWorldBossInfo.code);
    }
}
