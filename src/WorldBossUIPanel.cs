/*
 * Drives the world boss screen: a tab grid of past bosses plus the current one, boss details, a
 * rank list and the fight or buy controls. On open it registers ShowBossListInfo for both current
 * and past boss data, and that callback merges them into ListBossInfo and selects the last tab.
 * Selecting a tab fills name, level, damage and rank. ShowExtraInfo then shows the model and, for
 * the current boss, the countdowns, hp and fight state. curBossData and worldBossBuyVO, set during
 * display, are read later by the fight button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 世界BOSS界面
/// </summary>
public class WorldBossUIPanel : UIPanelCtrlBase
{
    /// <summary>
    /// When set, Update builds a sample current or past boss message, pushes it through the data
    /// centers once and clears the flag.
    /// </summary>
    public bool istestCurr = false;
    public bool istestPre = false;

    #region Public.

    public UISuperGrid gridWorldBoss;
    public GameObject prefabWorldBossItem;

    public UILabel lblBossName;
    public UILabel lblBossLev;
    public UIImageCtrl imgBossType;

    //boss还活着时显示
    public GameObject objHide;
    public UISlider varSlider;
    public UILabel lblRemainBlood;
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
    public GameObject objBuyTimesDiamond;

    public UICountDownTimer doubleCountDown;
    public UILabel lblNextDoubleTime;

    public UILabel lblMyRank;
    public UILabel lblCurrentHarm;
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;
    public GameObject objNoRank; //如果没排名就显示这个

    public WorldBossAwardPanel awardPanel;
    public WorldBossRankPanel rankPanel;

    #endregion

    #region Private.

    private GC_Get_BossList_Msg pastBossListData;
    private GC_Get_CrrBoss_Msg curBossData;

    private constantTemplateVO constantVO;
    private VipPrivilegeTemplateVO vipTmpl;
    private WorldBossBuy worldBossBuyVO;

    private List<BossInfo> ListBossInfo;
	private WorldBossTabItemCtrl curSelectedBossCtrl;

    /// <summary>
    /// Last model id shown in each mode; together with preShowModel they let ShowExtraInfo skip
    /// ShowModel when the same model is already up.
    /// </summary>
    private int preLightBossModelID;
    private int preGreyBossModelID;
    private int preShowModel; // 0.清理 1.亮 2.灰

    #endregion

    private void Update()
    {
        // The sample message is stored in WorldBossDataCenter first and then announced to
        // DynamicDataCenter, so registered callbacks read the new value; nine rank entries ranked
        // 1 to 9 are added.
        if (istestCurr)
        {
            GC_Get_CrrBoss_Msg msg = new GC_Get_CrrBoss_Msg();
            msg.openBossBattle = 2;
            msg.code = 3;
            msg.hp = 6554;
            msg.openCdTime = 60000;
            msg.hurt = 6245;
            msg.ranking = 3;
            msg.surplustimes = 0;
            msg.vipbuytimes = 30;
            msg.bossRankList = new List<BossRole>();
            for (int i = 1; i < 10; i++)
            {
                BossRole role = new BossRole();
                role.rolekey = 12345;
                role.nickname = "test" + i;
                role.ranking = i;
                role.hurt = 66666;
                role.image = 900011;
                role.lv = 88 + i;
                role.vip = 3 + i;
                role.clubFlag = "哟" + i;
                role.showBuleVipState = 16;
                role.showBuleVipLevel = 3;
                msg.bossRankList.Add(role);
            }
            WorldBossDataCenter.curWorldBossInfo = msg;
            DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_INFO, msg);
            // Clearing the flag makes each setting of it produce exactly one message.
            istestCurr = false;
        }
        if (istestPre)
        {
            GC_Get_BossList_Msg msg = new GC_Get_BossList_Msg();
            msg.bossList = new List<BossInfo>();
            for (int i = 1; i < 3; i++)
            {
                BossInfo info = new BossInfo();
                info.code = i;
                info.ranking = 2 + i;
                info.hurt = 33333 + i;
                info.bossRankList = new List<BossRole>();
                for (int j = 1; j < 10; j++)
                {
                    BossRole role = new BossRole();
                    role.rolekey = 12345;
                    role.nickname = "test" + j;
                    role.ranking = j;
                    role.hurt = 66666 + j;
                    role.image = 900011;
                    role.lv = 88 + j;
                    role.vip = 3 + j;
                    role.clubFlag = "哟" + j;
                    role.showBuleVipState = 16;
                    role.showBuleVipLevel = 3;
                    info.bossRankList.Add(role);
                }
                // The same BossInfo instance is added six times per pass, so two passes give
                // twelve entries sharing two objects.
                msg.bossList.Add(info);
                msg.bossList.Add(info);
                msg.bossList.Add(info);
                msg.bossList.Add(info);
                msg.bossList.Add(info);
                msg.bossList.Add(info);
            }
            WorldBossDataCenter.preWorldBossInfo = msg;
            DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_PRE_INFO, msg);
            istestPre = false;
        }
    }

    #region  UIPanel
    protected override void _OnOpen(params object[] obj)
    {
        preLightBossModelID = 0;
        preGreyBossModelID = 0;
        // Zeroing the model cache forces the first ShowExtraInfo after opening to call ShowModel.
        preShowModel = 0;
        awardPanel.ClosePanel();
        rankPanel.ClosePanel();
        // Also asks the server for a fresh current boss message before registering the display
        // callbacks.
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        // Unregisters both data callbacks before releasing the displayed models and clearing the
        // selection.
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
        curSelectedBossCtrl = null;
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Resetting the cache makes the next ShowExtraInfo call ShowModel again; the previous tab
        // is reselected if one exists, otherwise the tab list is rebuilt.
        preLightBossModelID = 0;
        preGreyBossModelID = 0;
        preShowModel = 0;
        if (curSelectedBossCtrl != null)
            OnBossTabItemClicked(curSelectedBossCtrl);
        else
            ShowTabWordBossItem();
    }
    #endregion

    #region data
    void RequestDataFromDataCenter(bool active)
    {
        // Both data types share the ShowBossListInfo callback, so an update of either one redraws
        // the whole tab list.
        if (active)
        {
            // 刷新请求
            BossCGMessage.CG_Get_CrrBoss(true);
            // 普通信息
            DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, ShowBossListInfo, true);
            // 往期信息
            DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_PRE_INFO, ShowBossListInfo, true);
        }
        else
        {
            // Removes the same callback for both data types so a closed panel gets no redraws.
            DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_INFO, ShowBossListInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_PRE_INFO, ShowBossListInfo);
        }
    }
    void ShowBossListInfo(params object[] obj)
    {
        // Reads both messages from WorldBossDataCenter whatever type triggered the call, so the
        // tabs combine the latest past list with the latest current boss.
        pastBossListData = WorldBossDataCenter.preWorldBossInfo;
        curBossData = WorldBossDataCenter.curWorldBossInfo;
        ShowTabWordBossItem();
    }

    void ShowTabWordBossItem()
    {
        // Past bosses come first and the current boss last, so the last index is the current one
        // when it exists; e.g. three past bosses plus a current one give four tabs with index 3
        // selected.
        ListBossInfo = new List<BossInfo>();

        if (pastBossListData != null)
        {
            ListBossInfo.AddRange(pastBossListData.bossList);
        }
        // A code above zero marks a current boss; its fields are copied into a new BossInfo so it
        // fits the same tab item.
        if (curBossData != null && curBossData.code > 0)
        {
            BossInfo combineBossInfo = new BossInfo();
            combineBossInfo.code = curBossData.code;
            combineBossInfo.ranking = curBossData.ranking;
            combineBossInfo.hurt = curBossData.hurt;
            combineBossInfo.bossRankList = curBossData.bossRankList;
            ListBossInfo.Add(combineBossInfo);
        }
        // With no bosses at all, the grid is left as it was and nothing is selected.
        if (ListBossInfo.Count < 1)
            return;

        gridWorldBoss.ClearObjList(true);
        gridWorldBoss.SetInfoList(ListBossInfo, prefabWorldBossItem, false, false);
        // The grid invokes OnBossTabItemClicked by name on this object when a tab is clicked.
        gridWorldBoss.SetCallBackFunction(gameObject, "OnBossTabItemClicked");
        gridWorldBoss.SelectItem(ListBossInfo.Count - 1);
        // Setting the field first means OnBossTabItemClicked deselects and then reselects this
        // same item.
        curSelectedBossCtrl = gridWorldBoss.itemObjList[gridWorldBoss.itemObjList.Count - 1].GetComponent<WorldBossTabItemCtrl>();
        OnBossTabItemClicked(curSelectedBossCtrl);
    }

    void OnBossTabItemClicked(WorldBossTabItemCtrl ctrl)
    {
        if (curSelectedBossCtrl != null)
        {
            curSelectedBossCtrl.SetSelectedState(false);
        }
        curSelectedBossCtrl = ctrl;
		curSelectedBossCtrl.SetSelectedState(true);
        // Details, damage and rank come from the tab's own BossInfo, so past tabs show their
        // archived rank list.
        SetBossBaseInfo(ctrl.bossData.bossRankList, ctrl.bossTempVO, ctrl.bossData.hurt, ctrl.bossData.ranking);
        if (curBossData != null)
        {
            // A tab counts as current only when its code equals the current message's code;
            // without a current message every tab is treated as past.
            ShowExtraInfo(ctrl.bossData.code == curBossData.code, ctrl.bossTempVO);
        }
        else
        {
            ShowExtraInfo(false, ctrl.bossTempVO);
        }
    }

    void SetCDTime(long cdtime)
    {
        // Zero or negative values only hide the timer, which ShowExtraInfo uses to reset it.
        countDownTimer.gameObject.SetActive(cdtime > 0);
        if (cdtime > 0)
        {
            countDownTimer.gameObject.SetActive(true);
            // The timer calls TimeOver by name on this object when it ends, and it formats each
            // tick through ShowTimeFunc.
            countDownTimer.StartCountDown(cdtime, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }
    }

    void TimeOver()
    {
        // Requests a fresh current boss message when the countdown runs out.
        BossCGMessage.CG_Get_CrrBoss(true);
    }

    void ShowTimeFunc(long time, UILabel timeLabel)
    {
        if (time <= 0)
        {
            TimeOver();
            return;
        }
        // Converts milliseconds to seconds, then counts whole openCdTime periods in the remaining
        // time and shows that count with the day label before the leftover; e.g. 150000 ms with
        // openCdTime 60000 gives 2 and 30 seconds.
        time /= 1000;
        timeLabel.text = MUtils.GetTimeString(time);
        long day = time * 1000 / curBossData.openCdTime;
        if (day > 0)
        {
            time -= day * (curBossData.openCdTime / 1000);
            timeLabel.text = day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time);
        }
        else
        {
            timeLabel.text = MUtils.GetTimeString(time);
        }
    }
    #endregion

    #region ui
    public void SetBossBaseInfo(List<BossRole> rankMsg, WorldBossTemplateVO bossTempVO, long hurt, int ranking)
    {
        //boss信息
        if (bossTempVO != null)
        {
            imgBossType.SetImage(bossTempVO.bosstype);
            lblBossName.text = StormLocalization.Get(bossTempVO.bossNameId);
            lblBossLev.text = "Lv." + bossTempVO.bossLv;
        }

        lblCurrentHarm.text = MUtils.FormatNumber(hurt);
        // Rank 0 or above 100 shows a localized text instead of a number; e.g. 57 shows 57, while
        // 0 and 150 show the text.
        lblMyRank.text = ranking == 0 || ranking > 100 ? StormLocalization.Get("WorldBoss_Rank_Up100") : ranking.ToString();

        //刷新右侧排列
        RefreshRankGrid(rankMsg);
    }

    void ShowExtraInfo(bool iscur, WorldBossTemplateVO bossTempVO)
    {
        // Hides the countdown first; only the current boss branches below may show it again.
        SetCDTime(-1);
		if (!iscur) 
        {
            // 非当前boss
            objHide.SetActive(false);
            // 明亮状态
            if (preLightBossModelID != bossTempVO.model || preShowModel != 1)
            {
                // Reloads only when the model id changed or the last load used the other mode; the
                // fifth ShowModel argument differs between the two branches.
                DisplayModelManager.ShowModel(bossTempVO.model, true, EmModelDisplayType.WorldBossModelDisplayInfo, null, true, 0, true);
                preLightBossModelID = bossTempVO.model;
                preShowModel = 1;
            }
        }
        else
        {
            // 灰色状态
            if (preGreyBossModelID != bossTempVO.model || preShowModel != 2)
            {
                DisplayModelManager.ShowModel(bossTempVO.model, true, EmModelDisplayType.WorldBossModelDisplayInfo, null, false, 0, true);
                preGreyBossModelID = bossTempVO.model;
                preShowModel = 2;
            }
            // The double-damage display is refreshed for the current boss whatever its battle
            // state.
            DoubleTimeLogic();

            //当前boss
            switch (curBossData.openBossBattle)
            {
                // Only states 1 and 2 are handled, and other values leave the alive section as it
                // was; state 1 hides it and counts down openCdTime.
                case 1:
                    {
                        objHide.SetActive(false);
                        SetCDTime(curBossData.openCdTime);
                        // 不可挑战或重复打
                        break;
                    }
                case 2:
                    {
                        //开启状态
                        //直接判断还有没有挑战次数,如果没有挑战次数则检查vip限制处理
                        if (curBossData.openCdTime > 0)
                        {
                            objHide.SetActive(false);
                            SetCDTime(curBossData.openCdTime);
                            //倒计时，挑战按钮打开 
                        }
                        else
                        {
                            // Open with no countdown: the alive section shows hp and the fight or
                            // buy controls.
                            objHide.SetActive(true);

                            constantVO = StaticDataCenter.GetConstVO();
                            vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();

                            // Remaining hp as a percent of the template hp, raised to 1 when it
                            // comes out as 0 while the boss still lives; the slider gets the plain
                            // ratio, e.g. 6554 of 10000 gives 0.6554.
                            float fper = curBossData.hp * 100 / bossTempVO.hp;
                            if (fper == 0 && curBossData.hp > 0)
                                fper = 1;
                            lblRemainBlood.text = string.Format("{0}%", fper.ToString());
                            varSlider.value = (float)curBossData.hp / bossTempVO.hp;

                            // With attempts left, the active fight button shows along with a
                            // remaining/configured count label.
                            if (curBossData.surplustimes > 0)
                            {
                                objCanFightPanel.SetActive(true);
                                btnFight.SetActive(true);
                                btnFightGrey.SetActive(false);
                                objBuyFightPanel.SetActive(false);

                                if (constantVO != null)
                                {
                                    lblTodayCanFightTimes.text = string.Format("{0}/{1}", curBossData.surplustimes, constantVO.worldBossBattleCount);
                                }
                            }
                            else
                            {
                                // 如果当前vip不能购买，显示剩余次数并不能吃，如果vip还有购买次数则显示购买次数
                                if (vipTmpl == null || vipTmpl.bossBuyCount == 0)
                                {
                                    //当前vip不能购买次数
                                    //显示“可挑战
                                    objCanFightPanel.SetActive(true);
                                    btnFight.SetActive(false);
                                    btnFightGrey.SetActive(true);
                                    objBuyFightPanel.SetActive(false);
                                }
                                else
                                {
                                    // 还可以购买
                                    objCanFightPanel.SetActive(false);
                                    objBuyFightPanel.SetActive(true);
                                    // Looks up the price of the next purchase; e.g. two purchases
                                    // made so far fetch the template for purchase 3. The result
                                    // stays in worldBossBuyVO for OnFightBtnClicked.
                                    worldBossBuyVO = WorldBossBuyDataCenter.GetTemplateVO(curBossData.vipbuytimes + 1, true);
                                    if (worldBossBuyVO != null && vipTmpl != null)
                                    {
                                        // Shows remaining over allowed purchases; e.g. an
                                        // allowance of 5 with 2 used shows 3/5, and once the used
                                        // count reaches the allowance the grey button appears.
                                        lblBuyFightTimes.text = string.Format("{0}/{1}", vipTmpl.bossBuyCount - curBossData.vipbuytimes, vipTmpl.bossBuyCount);
                                        if (vipTmpl.bossBuyCount > curBossData.vipbuytimes)
                                        {
                                            btnBuyFight.SetActive(true);
                                            btnBuyFightGrey.SetActive(false);
                                            lblBuyTimesDiamond.text = worldBossBuyVO.price.ToString();
                                        }
                                        else
                                        {
                                            btnBuyFight.SetActive(false);
                                            btnBuyFightGrey.SetActive(true);
                                        }
                                    }
                                    else
                                    {
                                        // Without a price template or a VIP template, the purchase
                                        // area shows 0 and a grey button.
                                        lblBuyFightTimes.text = "0";
                                        btnBuyFight.SetActive(false);
                                        btnBuyFightGrey.SetActive(true);
                                    }
                                } // end if(vipTmpl == null || vipTmpl.bossBuyCount == 0)
                            }
                        }

                        break;
                    }
            }
        }
    }

    void DoubleTimeLogic()
    {
        constantVO = StaticDataCenter.GetConstVO();
        // A running double-damage countdown replaces the next-window label until DoubleTimeOver
        // hides it.
        if (curBossData.doubleDamageCdTime > 0)
        {
            lblNextDoubleTime.transform.parent.gameObject.SetActive(false);
            doubleCountDown.transform.parent.gameObject.SetActive(true);
            doubleCountDown.StartCountDown(curBossData.doubleDamageCdTime, gameObject, "DoubleTimeOver", UICountDownTimer.TimerType.SystemTime);
            return;
        }

        lblNextDoubleTime.transform.parent.gameObject.SetActive(true);
        doubleCountDown.transform.parent.gameObject.SetActive(false);
        // DateTime ticks are 100 ns, so multiplying by 10000 reads the constants as milliseconds
        // from midnight; e.g. 43200000 becomes 12:00, and adding the free-time length gives the
        // window end.
        long ll1 = constantVO.worldbossDamageTime1 * 10000L;
        long ll2 = constantVO.worldbossDamageTime2 * 10000L;
        long lbossDamageFreeTime = constantVO.worldbossDamageFreeTime * 10000L;
        int lhour = SystemDataCenter.GetServerDateTime().Hour;
        DateTime time1 = new DateTime(ll1);
        DateTime time2 = new DateTime(ll1 + lbossDamageFreeTime);
        DateTime time3 = new DateTime(ll2);
        DateTime time4 = new DateTime(ll2 + lbossDamageFreeTime);
        string tmpstr;
        // Before the first window's start hour, or from the second window's start hour on, the
        // first window is shown; in between, the second window is shown.
        if (lhour < time1.Hour || lhour >= time3.Hour)
        {
            tmpstr = string.Format("{0}-{1}", time1.ToString("HH:mm"), time2.ToString("HH:mm"));
            lblNextDoubleTime.text = tmpstr;
        }
        else if (lhour >= time1.Hour && lhour < time3.Hour)
        {
            tmpstr = string.Format("{0}-{1}", time3.ToString("HH:mm"), time4.ToString("HH:mm"));
            lblNextDoubleTime.text = tmpstr;
        }
        else
        {
            lblNextDoubleTime.transform.parent.gameObject.SetActive(false);
        }
    }

    void DoubleTimeOver()
    {
        doubleCountDown.transform.parent.gameObject.SetActive(false);
    }

    public void RefreshRankGrid(List<BossRole> rankMsg)
    {

        gridRank.ClearObjList(true);
        // Clears old rows first, so an empty or null list leaves only the no-rank marker.
        if (rankMsg == null || rankMsg.Count == 0)
        {
            objNoRank.SetActive(true);
            return;
        }
        objNoRank.SetActive(false);
        // Sorts the passed list in place by ascending ranking, which reorders the message's own
        // list.
        rankMsg.Sort(SortByRank);
        gridRank.SetInfoList(rankMsg, prefabRankItem, false, false);
    }

    public static int SortByRank(BossRole a, BossRole b)
    {
        return a.ranking.CompareTo(b.ranking);
    }
    #endregion

    #region  左右按钮事件
    public void OnFightBtnClicked()
    {
        if (curBossData != null)
        {
            // Decrements the local attempt count before sending the battle request, keeping
            // curBossData in step until the next server message.
            if (curBossData.surplustimes > 0)
            {
                //  消除挑战次数控制战斗准确性
                curBossData.surplustimes -= 1;
                PvpDataCenter.pvpType = EmPVPType.WorldBoss;
                BossCGMessage.CG_Boss_battle(WorldBossDataCenter.curWorldBossInfo.code);
            }
            else
            {
                // 检查钻石是否足够，然后显示提示，购买再发起消息
                if (worldBossBuyVO != null)
                {
                    // worldBossBuyVO is only set when ShowExtraInfo reached the purchase branch;
                    // too few diamonds opens the diamond source panel instead.
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < worldBossBuyVO.price)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                        return;
                    }
                    // 购买次数
                    var refreshTips = string.Format(StormLocalization.Get("worldBoss_BuyFight_Notice"), worldBossBuyVO.price);
                    // With enough diamonds, the player either confirms first or the battle request
                    // is sent at once.
                    ShowSecondNoticeOrNot(refreshTips);
                }
            }
			
        }
    }

    void ShowSecondNoticeOrNot(string refreshTips)
    {
        // When the data center flag is set, the prompt panel's confirm runs OnGoldBuyTimesOK;
        // otherwise it runs immediately.
        if (WorldBossDataCenter.noticBuyFightCost /* 需要二次正式购买*/)
        {
            var panel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", refreshTips, EMPTYPROMPTTYPE.worldbossBuyFightTimes) as UILogPromptPanel;
            panel.SetClickFunc(OnGoldBuyTimesOK);

        }
        else
        {
            OnGoldBuyTimesOK();
        }
    }
    /// <summary>
    /// gold buy times ok btn click.
    /// </summary>
    public void OnGoldBuyTimesOK()
    {
        // Sends the same battle message as a normal attempt, using the current boss code from
        // WorldBossDataCenter.
        PvpDataCenter.pvpType = EmPVPType.WorldBoss;
        BossCGMessage.CG_Boss_battle(WorldBossDataCenter.curWorldBossInfo.code);
    }

    public void OnBtnLastRankClicked()
    {
        rankPanel.OpenThisPanel();
    }

    public void OnHelpBtnClicked()
    {
        // Opens the global help panel with the localized world boss help text.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("WorldBossHelp"));
    }

    /// <summary>
    /// 伤害奖励与排名奖励说明
    /// </summary>
    public void OnHarmRankBtnClicked()
    {
        awardPanel.OpenPanel();
    }
    #endregion

    #region 更换阵容相关
    public void OnChangeTeamBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }
    #endregion
}
