/*
 * Runs a timed slot-machine activity screen that costs diamonds to play. It shows the countdown,
 * the cost and the play limits taken from BettingLogic and the template tables, and it drives a
 * play from button press to reward. A play starts in OnPlayBtnClicked, which runs the checks,
 * deducts the cost locally, sends the request and starts the joystick animation. After
 * slotRunDelayTime, Update starts the reels, and the server reward arrives through
 * OnPlayRewardReceived. When the reels and lamps finish, SlotMachineAnimationCtrl sends
 * OnSlotRunFinished, and OnRewardDialogClicked ends the play. isPlayJoystickPulled stays set for
 * that whole span, so incoming data and message-list updates do not redraw the panel mid-spin.
 */
using System;
using UnityEngine;

public class BettingPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set only while the panel is open; the reward handlers test it to tell whether the panel is
    /// showing.
    /// </summary>
    public static BettingPanel instance;

    public GameObject activityEnabePage;
    public UILabel labelCost;
    public UILabel labelPossibleReward;
    public UILabel labelRemainTimes;
    public UILabel labelInsufficientVIP;
    public UILabel labelCountdown;

    public GameObject rewardDialog;
    public UILabel labelReward;

    public GameObject activityDisablePage;
    public GameObject activityEndTip;
    public UILabel labelTotalIncome;

    public UISuperGrid listGrid;
    public GameObject prefabBettingItem;

    public Animation joystickAnima;

    public SlotMachineAnimationCtrl slotMachineAnima;

    public UITextureCtrl showImage;

    /// <summary>
    /// Remaining activity time in milliseconds; Update only ticks while it is above zero.
    /// </summary>
    private long countDown;
    /// <summary>
    /// Tick stamp of the last countdown redraw, so the label is redrawn at most once per second.
    /// </summary>
    private long preSecondTime;

    private bool isPlayJoystickPulled;
    /// <summary>
    /// Seconds left before the reels start after the joystick pull.
    /// </summary>
    private float slotRunCountdown;
    public float slotRunDelayTime = 0.1f;

    private int playCost;
    /// <summary>
    /// Diamonds rewarded by the server for the current play; zero means not yet known or already
    /// credited.
    /// </summary>
    private int rewardValue;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        countDown = 0;
        slotRunCountdown = 0;
        isPlayJoystickPulled = false;

        slotMachineAnima.Reset();
        rewardValue = 0;
        BettingLogic.OnPanelOpened();
        SetData();

        slotMachineAnima.neonLampAnima.PlayLightPointMove(true);

        if (showImage != null)
        {
            showImage.SetTexture(9000046);
        }
    }

    protected override void _OnClose()
    {
        instance = null;
        // Closing mid-spin with the reward already known credits it here, because
        // OnSlotRunFinished only credits while instance is set.
        if (slotMachineAnima.IsPlaying && rewardValue > 0)
        {
            BettingLogic.ChangeRoleDiamond(rewardValue);
            rewardValue = 0;
            Debug.Log("Add Diamond when panelClose");
            slotMachineAnima.Reset();
        }
        slotMachineAnima.neonLampAnima.Reset();
    }

    public void Update()
    {
        if (countDown > 0)
        {
            long getTime = DateTime.Now.Ticks;
            if (getTime - preSecondTime >= TimeSpan.TicksPerSecond)
            {
                // The milliseconds elapsed since the data arrived are subtracted from the server's
                // remaining time. Recomputing from the stamp keeps the countdown from drifting
                // with frame timing.
                countDown = (getTime - BettingLogic.dataGetTime)/TimeSpan.TicksPerMillisecond;
                countDown = BettingLogic.bettingData.surplustime - countDown;

                preSecondTime = DateTime.Now.Ticks;

                if (countDown >= 0)
                {
                    SetTime(countDown);
                }
                else
                {
                    SetActivityEnd(true);
                }
            }
        }

        if (slotRunCountdown > 0)
        {
            slotRunCountdown -= Time.deltaTime;
            if (slotRunCountdown <= 0)
            {
                // The reward is applied after Play because starting the reels clears each digit's
                // target. A reward that arrived during the delay would otherwise be lost.
                slotMachineAnima.Play();
                if (rewardValue > 0)
                {
                    slotMachineAnima.SetRewardValue(rewardValue);
                }
            }
        }
    }

    public void SetData()
    {
        GC_Get_MammonInfo_Msg msg = BettingLogic.bettingData;

        // Plays allowed at the current VIP level minus plays left gives plays made. For example, 5
        // allowed with 2 left gives 3 played, and the template for play 4 is used.
        int maxPlayTime = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
        int playedTimes = maxPlayTime - msg.surpluscount;

        countDown = 0;

        // Time is only counted when the activity has time left and template rows remain for
        // another play. Otherwise countDown stays 0 and SetTime shows the ended page.
        if (msg.surplustime > 0 && playedTimes < mammonTemplateVODataCenter.instance.array.Length)
        {
            long getTime = DateTime.Now.Ticks;
            countDown = (getTime - BettingLogic.dataGetTime)/TimeSpan.TicksPerMillisecond;
            countDown = BettingLogic.bettingData.surplustime - countDown;
        }

        if (countDown > 0)
        {
            mammonTemplateVO vo = mammonTemplateVODataCenter.GetTemplateVO(playedTimes + 1, true);
            if (vo != null)
            {
                playCost = vo.useUp;

                labelCost.text = vo.useUp.ToString();
                labelPossibleReward.text = vo.lowerLimit1.ToString();
                labelRemainTimes.text = vo.upperLimit5.ToString();

                // When every play allowed at this VIP level is used, the notice names a higher VIP
                // level that allows more.
                if (playedTimes < maxPlayTime)
                {
                    labelInsufficientVIP.gameObject.SetActive(false);
                }
                else
                {
                    labelInsufficientVIP.gameObject.SetActive(true);
                    labelInsufficientVIP.text = GetRequiredVIP(playedTimes);
                }
            }

            preSecondTime = DateTime.Now.Ticks;
        }

        SetTime(countDown);
    }

    private string GetRequiredVIP(int playedTimes)
    {
        int currentVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // Returns the localized notice for the first template, in table order, that allows more
        // plays than already made and has a VIP level above the player's. Returns string.Empty
        // when none qualifies.
        foreach (VipPrivilegeTemplateVO item in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if ((item.mammon > playedTimes) && (item.vipLv > currentVipLv))
            {
                return string.Format(StormLocalization.Get("Betting_InsufficientVIP"), item.vipLv);
            }
        }

        return string.Empty;
    }

    public void SetTime(long countDown)
    {
        if (countDown > 0)
        {
            // Splits milliseconds into parts and folds days back into hours. For example,
            // 90,060,000 ms gives day 1, hour 1, minute 1, second 0, which displays as 25 hours, 1
            // minute and 0 seconds.
            long day = countDown/1000/60/60/24;
            countDown -= day*86400000L;
            long hour = countDown/1000/60/60;
            countDown -= hour*3600000L;
            long minute = countDown/1000/60;
            countDown -= minute*60000L;
            long second = countDown/1000;

            SetActivityEnd(false);

            hour = hour + day*24;
            labelCountdown.text = string.Format(StormLocalization.Get("ID_General_TimeFormat1"), hour, minute, second);
        }
        else
        {
            SetActivityEnd(true);
        }
    }

    private void SetActivityEnd(bool isend)
    {
        // The flag lives in BettingLogic, so OnPlayBtnClicked reads the same ended state.
        BettingLogic.isEnd = isend;
        if (BettingLogic.isEnd)
        {
            activityEnabePage.SetActive(false);
            activityDisablePage.SetActive(true);
            activityEndTip.SetActive(true);

            labelTotalIncome.text = BettingLogic.bettingData.totaldiamond.ToString();
        }
        else
        {
            if (!activityEnabePage.activeSelf)
            {
                activityEnabePage.SetActive(true);
            }
            if (activityDisablePage.activeSelf)
            {
                activityDisablePage.SetActive(false);
            }
        }
    }

    public void OnPlayerDataReceived()
    {
        // Data updates during a play are ignored; OnRewardDialogClicked calls SetData once the
        // play is done.
        if (!isPlayJoystickPulled)
        {
            SetData();
        }
    }

    public void OnPlayRewardReceived(int diamond)
    {
        if (instance == null)
        {
            // With the panel closed, the value is only shown on the reels and rewardValue is not
            // kept.
            slotMachineAnima.SetRewardValue(diamond);
            Debug.Log("Add Diamond after panelClose");
        }
        else
        {
            rewardValue = diamond;
            // If the reels have not started yet, Update applies rewardValue when the start delay
            // runs out.
            if (slotMachineAnima.IsPlaying)
            {
                slotMachineAnima.SetRewardValue(rewardValue);
            }
        }
    }

    public void OnPlayerMsgReceived()
    {
        if (!isPlayJoystickPulled)
        {
            listGrid.SetInfoList(BettingLogic.playerBettingMsgList, prefabBettingItem, false, false);
        }
    }

    public void OnPlayBtnClicked()
    {
        GC_Get_MammonInfo_Msg msg = BettingLogic.bettingData;
        // Checks run in order: activity over, no plays left, then not enough diamonds. Each one
        // shows a tip or opens another panel and returns without spending.
        if (BettingLogic.isEnd || msg.surplustime <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"), true, "ffffff");
            return;
        }

        if (msg.surpluscount == 0)
        {
            int maxPlayTime = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
            int playedTimes = maxPlayTime - msg.surpluscount;
            // Plays are used up at this VIP level but table rows remain, so a higher VIP level
            // could allow more.
            if (playedTimes < mammonTemplateVODataCenter.instance.array.Length)
            {
                UIPopTipsManager.PopText(GetRequiredVIP(playedTimes), true, "ffffff");
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"), true, "ffffff");
            }
            return;
        }

        // Blocks repeated presses while a play is running.
        if (!isPlayJoystickPulled)
        {
            if (playCost > RoleDataCenter.roleInfoData.roleResBean.diamond)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                return;
            }

            rewardValue = 0;
            joystickAnima.Play();
            isPlayJoystickPulled = true;
            slotRunCountdown = slotRunDelayTime;

            // The same panel serves two betting functions; BettingLogic.functionID picks which
            // request message is sent.
            if (BettingLogic.functionID == (int) FunctionOpenDataBase.EType.DIAMODND_BETTING)
            {
                DiamondclonCGMessage.CG_DiamondClon_Betting();
            }
            else
            {
                MammonCGMessage.CG_Mammon_Betting();
            }

            // The cost is deducted locally right away, and the reward is added back in
            // OnSlotRunFinished.
            BettingLogic.ChangeRoleDiamond(-playCost);
        }
    }

    public void OnSlotRunFinished()
    {
        // Reached through SendMessage once the lamps finish flashing. It credits the reward only
        // while the panel is open; _OnClose covers a close during the spin.
        if (instance != null)
        {
            rewardDialog.SetActive(true);

            labelReward.text = rewardValue.ToString();
            BettingLogic.ChangeRoleDiamond(rewardValue);
            UIMoneyPanel.PlayYuanBaoEffect();
        }
    }

    public void OnRewardDialogClicked()
    {
        rewardDialog.SetActive(false);
        // Clearing the flag first lets SetData and the message-list refresh run. The lamps then
        // return to the slow chase for the idle screen.
        isPlayJoystickPulled = false;
        SetData();
        OnPlayerMsgReceived();
        slotMachineAnima.neonLampAnima.PlayLightPointMove(true);
    }
}
