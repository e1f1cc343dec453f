/*
 * Shows an event boss screen: the boss name, level, model, first skill, HP bar, damage ranking,
 * remaining fight and buy counts, and the fight-window countdown. Opening registers callbacks with
 * DynamicDataCenter for the boss-info and buy-info data types; closing removes them, releases the
 * display model and drops the HP refresh timer key. When boss info arrives, ShowBossListInfo
 * caches curPlannnerInfo and hitPlannnerVO and then SetBossBaseInfo redraws the whole screen. When
 * buy info arrives, a fight request is sent at once. The fight button either fights or starts a
 * diamond purchase, which can pass through a confirmation prompt.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHitPlannnerPanel : UIPanelCtrlBase
{
    public UILabel lblBossName;
    public UILabel lblBossLev;
    public UIImageCtrl imgBossType;
    public UICountDownTimer countDownTimer;
    public GameObject objCanFightPanel;
    public UILabel lblTodayCanFightTimes;
    public GameObject btnFight;
    public GameObject btnFightGrey;
    public GameObject objBuyFightPanel;
    public UILabel lblBuyFightTimes;
    public GameObject btnBuyFight;
    public GameObject btnBuyFightGrey;
    public UILabel lblBuyTimesDiamond;
    public UILabel lblMyRank;
    public UILabel lblCurrentHarm;
    public UILabel lblFightDuration;
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;
    public GameObject objNoRank;
    public GameObject tomorrowObj;
    public UILabel lblSkillName;
    public UILabel lblSkillShow;
    public UIHitPlannnerAwardPanel awardPanel;
    public UISlider hpSlider;
    public UILabel lblCurHp;
    /// <summary>
    /// Refreshed from HitPlannnerDataCenter on every redraw; it decides between the fight layout
    /// and the buy layout, and what the fight button does.
    /// </summary>
    private SafeInt canFightCount;
    private GC_Show_Year_World_Boss_Data_Msg curPlannnerInfo;
    private anniversaryBossTemplateVO hitPlannnerVO;
    private constantTemplateVO constantVO;
    /// <summary>
    /// Template for the next purchase. It is set only in ShowExtraInfo, and OnFightBtnClicked needs
    /// it to price a purchase.
    /// </summary>
    private anniversaryBuyTemplateVO plannnerBuyVO;

    protected override void _OnOpen(params object[] obj)
    {
        HitPlannnerDataCenter.InitSpeakData();
        constantVO = StaticDataCenter.GetConstVO();
        awardPanel.ClosePanel();
        // constantVO is loaded before registering, because SetBossBaseInfo reads its battle count
        // and HP refresh interval.
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
		// Same key that SetBossBaseInfo registers ShowHp under, so periodic HP refreshes stop once
		// the panel closes.
		ServerTimer.RemoveExecuteTimeKey("HITPLANNNERREFRESHHP");
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Resuming asks the server for the boss data again.
        ActivityCGMessage.CG_Show_Year_World_Boss_Data(true);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.HITPLANNNER_INFO, ShowBossListInfo, true);
            DynamicDataCenter.RequestData(EmDataType.HITPLANNNER_BUYINFO, ShowBuyFightCountInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.HITPLANNNER_INFO, ShowBossListInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.HITPLANNNER_BUYINFO, ShowBuyFightCountInfo);
        }
    }

    /// <summary>
    /// Any non-empty buy-info payload sends a fight request for the current boss, so after a
    /// purchase completes the fight starts without a further click. An empty payload does nothing.
    /// </summary>
    private void ShowBuyFightCountInfo(params object[] obj)
    {
        if (obj.Length < 1)
        {
            return;
        }

        PvpDataCenter.pvpType = EmPVPType.HitPlannner;
        ActivityCGMessage.CG_Fight_Year_World_Boss(HitPlannnerDataCenter.GetPlannnerInfo.bossId, true);
    }

    private void ShowBossListInfo(params object[] obj)
    {
        if (obj.Length < 1)
        {
            return;
        }

        // Redrawing stops here if the data center has no boss info yet, so the screen keeps its
        // previous contents.
        curPlannnerInfo = HitPlannnerDataCenter.GetPlannnerInfo;

        if (curPlannnerInfo == null)
        {
            return;
        }

        hitPlannnerVO = HitPlannnerDataCenter.GetPlannnerVOById(curPlannnerInfo.bossId);
        SetBossBaseInfo();
    }

    public void ShowSkillInfo()
    {
        if (hitPlannnerVO == null)
        {
            return;
        }

        // Only the boss's skill1 is shown. A missing boss template or skill template leaves both
        // skill labels unchanged.
        SkillTemplateVO skillVo = SkillTemplateVODataCenter.GetTemplateVO(hitPlannnerVO.skill1);

        if (skillVo == null)
        {
            return;
        }
        // The [ffff00]…[-] markup is NGUI color encoding, which tints the skill name yellow.
        string skillName = string.Format("[ffff00]{0}[-]", StormLocalization.Get(skillVo.nameId));
        lblSkillName.text = skillName;
        lblSkillShow.text = StormLocalization.Get(skillVo.descId);
    }

    /// <summary>
    /// Called by name as "TimeOver" from the countdown and through the end-time schedule. It
    /// re-requests boss data so the screen redraws when the fight window opens or closes. Renaming
    /// it breaks the string reference in SetBossBaseInfo.
    /// </summary>
    private void TimeOver()
    {
        ActivityCGMessage.CG_Show_Year_World_Boss_Data(true);
    }

    private void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // The countdown reports milliseconds, and integer division turns them into whole seconds;
        // for example, 90500 becomes 90.
        time /= 1000;
        timeLabel.text = MUtils.GetTimeString(time);
    }

    public void SetBossBaseInfo()
    {
        ShowSkillInfo();
        // Passing time 0 gets past the time > 0 guard in ShowHp, so the bar is drawn immediately
        // instead of waiting for the first timer tick.
        ShowHp(0, string.Empty);
        // Hours are printed with ":00" appended; for example, beginHour 12 and endHour 14 give
        // "12:00 ~14:00".
        lblFightDuration.text = string.Format("{0}:00 ~{1}:00", curPlannnerInfo.beginHour, curPlannnerInfo.endHour);
        canFightCount = HitPlannnerDataCenter.GetCanFightCount();

        if (hitPlannnerVO != null)
        {
            imgBossType.SetImage(hitPlannnerVO.bosstype);
            lblBossName.text = StormLocalization.Get(hitPlannnerVO.bossNameId);
            lblBossLev.text = "Lv." + hitPlannnerVO.bossLv;
            DisplayModelManager.ShowModel(hitPlannnerVO.uiModel, true, EmModelDisplayType.HitPlannner,
                                          null, false, 0, true);
        }

        lblTodayCanFightTimes.text = string.Format("{0}/{1}", canFightCount, constantVO.anniversaryBossBattleCount);
        lblCurrentHarm.text = MUtils.FormatNumber(curPlannnerInfo.myHurt);
        int myRank = curPlannnerInfo.myRank;
        // Rank 0 or any rank above 100 shows the localized "up 100" text; for example, 57 shows
        // "57" and 0 shows the text.
        lblMyRank.text = myRank == 0 || myRank > 100 ? StormLocalization.Get("WorldBoss_Rank_Up100") : myRank.ToString();
        RefreshRankGrid(curPlannnerInfo.bossRankList);
        // A positive start countdown means the window has not opened: the fight button is greyed
        // and the countdown calls TimeOver when it expires. Otherwise ShowExtraInfo picks the
        // fight layout or the buy layout.
        long startTime = HitPlannnerDataCenter.GetCountDownMilliseconds(true);

        if (startTime > 0)
        {
            NotTimeYetBtnStatus();
            countDownTimer.transform.parent.gameObject.SetActive(true);
            countDownTimer.StartCountDown(startTime, gameObject, "TimeOver");
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }
        else
        {
            ShowExtraInfo();
            countDownTimer.transform.parent.gameObject.SetActive(false);
        }

        // A positive end countdown schedules TimeOver at the window's close. A non-positive one
        // greys the fight button, overriding whatever ShowExtraInfo chose.
        long endTime = HitPlannnerDataCenter.GetCountDownMilliseconds(false);

        if (endTime > 0)
        {
            TimerSchedule.GetInstance().AddSchedule("HITPLANNNERENDTIME", TimeOver, endTime, false);
        }
        else
        {
            NotTimeYetBtnStatus();
        }

        int serverHour = MUtils.GetDateTimeByJAVALong(curPlannnerInfo.nowTime).Hour;
        // The tomorrow marker appears once the server hour reaches endHour; with endHour 14, a
        // server time of 15:10 shows it and 13:50 hides it.
        bool tomorrow = serverHour >= curPlannnerInfo.endHour;
        tomorrowObj.SetActive(tomorrow);
		// Registers ShowHp under the key that _OnClose removes, starting from the server's current
		// time, with anniversaryBossHPTime as its timing argument.
		ServerTimer.AddExecuteTimeList("HITPLANNNERREFRESHHP", ShowHp, MUtils.GetDateTimeByJAVALong(curPlannnerInfo.nowTime), constantVO.anniversaryBossHPTime, false);
    }

    private void ShowExtraInfo()
    {
        // With fights left, only the fight panel and an active fight button are shown.
        if (canFightCount > 0)
        {
            objCanFightPanel.SetActive(true);
            objBuyFightPanel.SetActive(false);
            btnFight.SetActive(true);
            btnFightGrey.SetActive(false);
        }
        else
        {
            objCanFightPanel.SetActive(false);
            objBuyFightPanel.SetActive(true);
            int buyTimes = curPlannnerInfo.buNum;
            // The buyNum of the last buy template serves as the purchase limit. Remaining
            // purchases are that limit minus buNum, clamped at zero; for example, limit 5 and
            // buNum 2 show "3/5", and buNum 7 shows "0/5".
            int vonum = anniversaryBuyTemplateVODataCenter.instance.array.Length;
            int buyNum = anniversaryBuyTemplateVODataCenter.instance.array[vonum - 1].buyNum;
            int remainTimes = buyNum - buyTimes;

            if (remainTimes <= 0)
            {
                remainTimes = 0;
            }

            lblBuyFightTimes.text = string.Format("{0}/{1}", remainTimes, buyNum);

            // Buying stays open while buNum is below the template count, and the price comes from
            // template id buNum + 1. With 3 templates and buNum 3, the grey button is shown. A
            // null template leaves the buttons and price as they were.
            if (buyTimes < vonum)
            {
                plannnerBuyVO = anniversaryBuyTemplateVODataCenter.GetTemplateVO(buyTimes + 1);

                if (plannnerBuyVO != null)
                {
                    btnBuyFight.SetActive(true);
                    btnBuyFightGrey.SetActive(false);
                    lblBuyTimesDiamond.text = plannnerBuyVO.price.ToString();
                }
            }
            else
            {
                btnBuyFight.SetActive(false);
                btnBuyFightGrey.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Draws only when time is not positive and the boss template is known. The HP value is treated
    /// as a fraction, because it feeds the slider directly and is multiplied by 100 for the label;
    /// for example, 0.4567 prints "45.67%".
    /// </summary>
    void ShowHp(double time, string key)
    {
        if (hitPlannnerVO == null || time > 0)
        {
            return;
        }
		
		if (lblCurHp == null)
		{
			return;
		}

        float curHp = HitPlannnerDataCenter.GetCurBossHp(hitPlannnerVO.stage);
        hpSlider.value = curHp;
        lblCurHp.text = string.Format("{0:F}%", curHp * 100);
    }

    /// <summary>
    /// Layout used outside the fight window: the fight panel is visible, but only its grey,
    /// inactive button is shown.
    /// </summary>
    private void NotTimeYetBtnStatus()
    {
        objCanFightPanel.SetActive(true);
        objBuyFightPanel.SetActive(false);
        btnFight.SetActive(false);
        btnFightGrey.SetActive(true);
    }

    /// <summary>
    /// The grid is cleared on every call, so an empty or null list leaves only the no-rank marker
    /// visible.
    /// </summary>
    public void RefreshRankGrid(List<BossRole> rankMsg)
    {
        gridRank.ClearObjList();

        if (rankMsg == null || rankMsg.Count == 0)
        {
            objNoRank.SetActive(true);
            return;
        }

        objNoRank.SetActive(false);
        // Sorts the caller's list in place, which reorders curPlannnerInfo.bossRankList, ascending
        // by ranking.
        rankMsg.Sort(SortByRank);
        gridRank.SetInfoList(rankMsg, prefabRankItem, false, false);
    }

    public static int SortByRank(BossRole a, BossRole b)
    {
        return a.ranking.CompareTo(b.ranking);
    }

    public void OnFightBtnClicked()
    {
        // With no fights left and no purchasable template, a click does nothing. With too few
        // diamonds, the diamond source panel opens instead of a prompt.
        if (canFightCount > 0)
        {
            PvpDataCenter.pvpType = EmPVPType.HitPlannner;
            ActivityCGMessage.CG_Fight_Year_World_Boss(HitPlannnerDataCenter.GetPlannnerInfo.bossId, true);
        }
        else if (plannnerBuyVO != null)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < plannnerBuyVO.price)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
            else
            {
                string content = string.Format(StormLocalization.Get("worldBoss_BuyFight_Notice"), plannnerBuyVO.price);
                ShowSecondNoticeOrNot(content);
            }
        }
    }

    private void ShowSecondNoticeOrNot(string refreshTips)
    {
        // The noticBuyFightCost flag decides whether the player must confirm the diamond cost; the
        // prompt's click handler leads to the same purchase request.
        if (HitPlannnerDataCenter.noticBuyFightCost)
        {
            UILogPromptPanel panel = null;
            panel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", refreshTips, EMPTYPROMPTTYPE.HitPlannnerBuyFightTimes) as UILogPromptPanel;
            panel.SetClickFunc(OnGoldBuyTimesOK);
        }
        else
        {
            OnGoldBuyTimesOK();
        }
    }

    public void OnGoldBuyTimesOK()
    {
        // Sends the purchase. The resulting buy-info update reaches ShowBuyFightCountInfo, which
        // starts the fight.
        ActivityCGMessage.CG_Buy_Fight_Boss(true);
    }

    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("HitPlannner_Help"));
    }

    public void OnHarmRankBtnClicked()
    {
        awardPanel.OpenPanel();
    }

    public void OnChangeTeamBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }
}
