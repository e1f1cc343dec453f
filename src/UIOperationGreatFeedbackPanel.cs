/*
 * Shows a feedback activity panel with five reward sections: accumulated time, level, VIP, a
 * seven-step draw, and a gift bag. Every section reads its state from
 * FeedbackDataCenter.feedbackMsg. Opening builds the draw pool, registers UpdatedFeedbackUI for
 * FeedbackPlay data and sends a show request; closing removes that callback. Each click handler
 * sends a claim request with its own numeric code. StartDrawAnim cycles random pool entries
 * through each open grid cell, then marks the draw done locally, advances drawNum up to 7,
 * refreshes, and opens the common reward panel.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIOperationGreatFeedbackPanel : UIPanelCtrlBase
{
    public UILabel lblTitle;
    public UILabel lblTitleDes;

    public UIButton3 btnFeedbackTime;
    public UILabel lblTimeDesFeedbackTime;
    public UILabel lblAwardNameDesFeedbackTime;

    public UIButton3 btnFeedbackLevel;
    public UILabel lblTimeDesFeedbackLevel;
    public UILabel lblAwardName01DesFeedbackLevel;
    public UILabel lblAwardName02DesFeedbackLevel;
    public UILabel lblAwardName03DesFeedbackLevel;
    public UILabel lblAwardName04DesFeedbackLevel;

    public UIButton3 btnFeedbackVip;
    public UILabel lblTimeDesFeedbackVip;
    public UILabel lblAwardDesFeedbacVip;

    public UIButton3 btnFeedbackRaffle;
    public UILabel lblTimeDesFeedbackRaffle;
    public UILabel lblAwardDesFeedbackRaffle;

    public GameObject giftBagOpen;
    public GameObject giftBagClose;

    public UIButton btnGiftBag;
    public UIParticleEffect feedbackRaffle7GiftBagEffect;

    public UISuperGrid uiAwadGrid;
    public GameObject feedbackAwardItem;

    public UICountDownTimer countDownTimer;

    public static UIOperationGreatFeedbackPanel instance;

    public void Awake()
    {
        // Each Awake overwrites the static reference, so it points at the most recently awakened
        // panel.
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // StartRaffleOne loops over drawPoolList, so the pool is built on every open; an empty
        // pool makes the cycling loop run zero times.
        FeedbackDataCenter.InitDrawPoolList();
        // _OnClose removes this same delegate, so the two calls must name the same type and method
        // to stay paired.
        DynamicDataCenter.RequestData(EmDataType.FeedbackPlay, UpdatedFeedbackUI);
        ActivityCGMessage.CG_Show_FeedBack_Data(true);
        InitEffect();
    }

    private void InitEffect()
    {
        if (feedbackRaffle7GiftBagEffect != null)
        {
            // Only done when the effect is assigned; the closed-bag sprite must carry a UISprite
            // component.
            feedbackRaffle7GiftBagEffect.SetLayerWidget(giftBagClose.GetComponent<UISprite>());
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.FeedbackPlay, UpdatedFeedbackUI);
        // SetGiftBagInfo may have started this effect, so closing hides and stops it.
        feedbackRaffle7GiftBagEffect.gameObject.SetActive(false);
        feedbackRaffle7GiftBagEffect.Stop(false);
    }

    /// <summary>
    /// The arguments are ignored; every section is rebuilt from the shared data, and the countdown
    /// restarts from lastTime.
    /// </summary>
    public void UpdatedFeedbackUI(params object[] obj)
    {
        SetTimeActivtyInfo();
        SetLeveActivityInfo();
        SetVipActivityInfo();
        SetDrawActivtyInfo();
        SetGiftBagInfo();
        countDownTimer.StartCountDown(FeedbackDataCenter.feedbackMsg.lastTime, gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime);
    }

    /// <summary>
    /// 设置累计时间活动信息
    /// </summary>
    public void SetTimeActivtyInfo()
    {
        // SetState and enabled both receive true only when timeStatus is 0; any other value turns
        // the button off.
        btnFeedbackTime.SetState(FeedbackDataCenter.feedbackMsg.timeStatus == 0);
        btnFeedbackTime.enabled = FeedbackDataCenter.feedbackMsg.timeStatus == 0;
        // creatTime counts milliseconds from the 1970 epoch, and multiplying by 10000 converts
        // them to 100 ns ticks. For example, 86,400,000 ms becomes 864,000,000,000 ticks, exactly
        // one day, which gives 2 January 1970 in local time.
        DateTime creatTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        creatTime = creatTime.Add(new TimeSpan(RoleDataCenter.roleInfoData.roleInfoBean.creatTime * 10000));
        lblTimeDesFeedbackTime.text = string.Format(StormLocalization.Get("Feedback_time_time_des"), creatTime.Year, creatTime.Month, creatTime.Day, FeedbackDataCenter.feedbackMsg.timeDay);

        // Only the first entry of timeAwardList is shown; with an empty list the label is hidden.
        if (FeedbackDataCenter.timeAwardList.Count > 0)
        {
            lblAwardNameDesFeedbackTime.gameObject.SetActive(true);
            CommonItemInfoBundle commomItem = MaterialOriginPanel.GetCommonItemInfo(FeedbackDataCenter.timeAwardList[0].rewardKind, FeedbackDataCenter.timeAwardList[0].rewardId);
            lblAwardNameDesFeedbackTime.text = string.Format(StormLocalization.Get("Feedback_time_award_des"), MUtils.FormatNumber(FeedbackDataCenter.timeAwardList[0].rewardCount), commomItem.myName);
        }
        else
        {
            lblAwardNameDesFeedbackTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置等级活动信息
    /// </summary>
    public void SetLeveActivityInfo()
    {
        // Same rule as the time section: the button is on only when levelStatus is 0.
        btnFeedbackLevel.SetState(FeedbackDataCenter.feedbackMsg.levelStatus == 0);
        btnFeedbackLevel.enabled = FeedbackDataCenter.feedbackMsg.levelStatus == 0;
        lblTimeDesFeedbackLevel.text = string.Format(StormLocalization.Get("Feedback_level_time_des"), FeedbackDataCenter.feedbackMsg.timeDay, RoleDataCenter.roleInfoData.roleInfoBean.lv);

        // Up to four award labels are filled, one per list entry, and entries past the fourth are
        // not shown. For example, two entries show labels 01 and 02 and hide 03 and 04.
        if (FeedbackDataCenter.levelAwardList.Count > 0)
        {
            lblAwardName01DesFeedbackLevel.gameObject.SetActive(true);
            CommonItemInfoBundle commomItem = MaterialOriginPanel.GetCommonItemInfo(FeedbackDataCenter.levelAwardList[0].rewardKind, FeedbackDataCenter.levelAwardList[0].rewardId);
            lblAwardName01DesFeedbackLevel.text = string.Format(StormLocalization.Get("Feedback_level_award_des"), MUtils.FormatNumber(FeedbackDataCenter.levelAwardList[0].rewardCount), commomItem.myName);
        }
        else
        {
            lblAwardName01DesFeedbackLevel.gameObject.SetActive(false);
        }

        if (FeedbackDataCenter.levelAwardList.Count > 1)
        {
            lblAwardName02DesFeedbackLevel.gameObject.SetActive(true);
            CommonItemInfoBundle commomItem = MaterialOriginPanel.GetCommonItemInfo(FeedbackDataCenter.levelAwardList[1].rewardKind, FeedbackDataCenter.levelAwardList[1].rewardId);
            lblAwardName02DesFeedbackLevel.text = string.Format(StormLocalization.Get("Feedback_level_award_des"), MUtils.FormatNumber(FeedbackDataCenter.levelAwardList[1].rewardCount), commomItem.myName);
        }
        else
        {
            lblAwardName02DesFeedbackLevel.gameObject.SetActive(false);
        }

        if (FeedbackDataCenter.levelAwardList.Count > 2)
        {
            lblAwardName03DesFeedbackLevel.gameObject.SetActive(true);
            CommonItemInfoBundle commomItem = MaterialOriginPanel.GetCommonItemInfo(FeedbackDataCenter.levelAwardList[2].rewardKind, FeedbackDataCenter.levelAwardList[2].rewardId);
            lblAwardName03DesFeedbackLevel.text = string.Format(StormLocalization.Get("Feedback_level_award_des"), MUtils.FormatNumber(FeedbackDataCenter.levelAwardList[2].rewardCount), commomItem.myName);
        }
        else
        {
            lblAwardName03DesFeedbackLevel.gameObject.SetActive(false);
        }

        if (FeedbackDataCenter.levelAwardList.Count > 3)
        {
            lblAwardName04DesFeedbackLevel.gameObject.SetActive(true);
            CommonItemInfoBundle commomItem = MaterialOriginPanel.GetCommonItemInfo(FeedbackDataCenter.levelAwardList[3].rewardKind, FeedbackDataCenter.levelAwardList[3].rewardId);
            lblAwardName04DesFeedbackLevel.text = string.Format(StormLocalization.Get("Feedback_level_award_des"), MUtils.FormatNumber(FeedbackDataCenter.levelAwardList[3].rewardCount), commomItem.myName);
        }
        else
        {
            lblAwardName04DesFeedbackLevel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置Vip活动信息
    /// </summary>
    public void SetVipActivityInfo()
    {
        // The VIP section updates only its button and description; it has no award label.
        btnFeedbackVip.SetState(FeedbackDataCenter.feedbackMsg.vipStatus == 0);
        btnFeedbackVip.enabled = FeedbackDataCenter.feedbackMsg.vipStatus == 0;
        lblTimeDesFeedbackVip.text = string.Format(StormLocalization.Get("Feedback_vip_time_des"), RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }

    /// <summary>
    ///  设置抽奖活动信息
    /// </summary>
    public void SetDrawActivtyInfo()
    {
        lblTimeDesFeedbackRaffle.text = string.Format(StormLocalization.Get("Feedback_draw_time_des"), FeedbackDataCenter.feedbackMsg.drawNum);

        // drawStatus 0 gives drawNum + 2, drawStatus 1 gives drawNum + 1, and any other value
        // leaves 0. The result is capped at 7. For example, drawNum 3 gives 5 or 4, and drawNum 6
        // with status 0 gives 8, capped to 7.
        int gridIndex = 0;
        if (FeedbackDataCenter.feedbackMsg.drawStatus == 0)
        {
            gridIndex = FeedbackDataCenter.feedbackMsg.drawNum + 2;
        }
        else if (FeedbackDataCenter.feedbackMsg.drawStatus == 1)
        {
            gridIndex = FeedbackDataCenter.feedbackMsg.drawNum + 1;
        }

        if (gridIndex > 7)
        {
            gridIndex = 7;
        }

        // Drawing is allowed only while drawStatus is 0 and fewer than 7 draws are done.
        bool isCanDraw = FeedbackDataCenter.feedbackMsg.drawStatus == 0 && FeedbackDataCenter.feedbackMsg.drawNum < 7;

        btnFeedbackRaffle.SetState(isCanDraw);
        btnFeedbackRaffle.enabled = isCanDraw;
        lblAwardDesFeedbackRaffle.text = string.Format(StormLocalization.Get("Feedback_draw_grid_des"),gridIndex);
        // The grid description disappears once drawNum reaches 7.
        lblAwardDesFeedbackRaffle.gameObject.SetActive(FeedbackDataCenter.feedbackMsg.drawNum < 7);

        // DrawFeedbackAward runs before the grid is filled from feedbackGridBeanList, so the grid
        // shows the list as it stands after that call.
        FeedbackDataCenter.DrawFeedbackAward();
        uiAwadGrid.SetInfoList<FeedbackGridBean>(FeedbackDataCenter.feedbackGridBeanList, feedbackAwardItem);
    }

    /// <summary>
    /// 设置礼包活动信息
    /// </summary>
    public void SetGiftBagInfo()
    {
        // giftStatus 1 shows the open bag and 0 the closed one; any other value hides both.
        giftBagOpen.gameObject.SetActive(FeedbackDataCenter.feedbackMsg.giftStatus == 1);
        giftBagClose.gameObject.SetActive(FeedbackDataCenter.feedbackMsg.giftStatus==0);

        // The bag is clickable and the effect plays only when the bag is unclaimed (giftStatus 0)
        // and drawNum is exactly 7.
        if (FeedbackDataCenter.feedbackMsg.giftStatus == 0 && FeedbackDataCenter.feedbackMsg.drawNum == 7)
        {
            btnGiftBag.enabled = true;
            feedbackRaffle7GiftBagEffect.gameObject.SetActive(true);
            feedbackRaffle7GiftBagEffect.Play();
        }
        else
        {
            btnGiftBag.enabled = false;
            feedbackRaffle7GiftBagEffect.gameObject.SetActive(false);
            feedbackRaffle7GiftBagEffect.Stop(false);
        }
    }

    /// <summary>
    /// 点击累计时间奖励按钮
    /// </summary>
    public void OnFeedbackTimeClick()
    {
        // The argument selects the section: 1 time, 2 level, 3 VIP, 4 daily draw, 5 gift bag.
        ActivityCGMessage.CG_Get_FeedBack_Award(1);
    }

    /// <summary>
    /// 点击等级回馈按钮
    /// </summary>
    public void OnFeedbackLevelClick()
    {
        ActivityCGMessage.CG_Get_FeedBack_Award(2);
    }

    /// <summary>
    /// 点击VIP回馈
    /// </summary>
    public void OnFeedbackVipClick()
    {
        ActivityCGMessage.CG_Get_FeedBack_Award(3);
    }

    /// <summary>
    /// 点击天天回馈BUTTON
    /// </summary>
    public void OnFeedbackDayRaffleClick()
    {
        ActivityCGMessage.CG_Get_FeedBack_Award(4);
    }

    /// <summary>
    /// 点击七日回馈礼包
    /// </summary>
    public void OnFeedbackBoxClick()
    {
        ActivityCGMessage.CG_Get_FeedBack_Award(5);
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    public void StartDrawAnim()
    {
        // StartCoroutine runs StartRaffleGroup up to its first yield at once. All cells then have
        // their click disabled for the animation, and StartRaffleGroup turns clicks back on at its
        // end.
        StartCoroutine(StartRaffleGroup());
        StopDrawAwardClick();
    }

    /// <summary>
    /// 开始抽奖动画
    /// </summary>
    public IEnumerator StartRaffleGroup(float standingTime = 0.05f)
    {
        // Starts one cycling animation per open cell, staggered by standingTime. itemObjList must
        // hold at least gridOpenNum items.
        for (int i = 0; i < FeedbackDataCenter.gridOpenNum; i++)
        {
            StartCoroutine(StartRaffleOne(uiAwadGrid.itemObjList[i].GetComponent<UIOperationFeedbackAwardCtrl>(), i, 0.2f));
            yield return new WaitForSeconds(standingTime);
        }

        // The wait outlasts every cell's cycling. For example, 3 open cells, a pool of 5 and the
        // default 0.05 s give 0.15 + 5×3×0.2 + 0.2 = 3.35 s, while each cell cycles for 3 s.
        yield return new WaitForSeconds(FeedbackDataCenter.gridOpenNum * standingTime+FeedbackDataCenter.drawPoolList.Count*3*0.2f+0.2f);

        // State is advanced locally: the draw is marked done and drawNum grows, but never past 7.
        // Refreshing the draw and gift sections then turns the draw button off and may arm the
        // gift bag.
        FeedbackDataCenter.feedbackMsg.drawStatus=1;
        if (FeedbackDataCenter.feedbackMsg.drawNum < 7)
        {
            FeedbackDataCenter.feedbackMsg.drawNum++;
        }
        SetDrawActivtyInfo();
        SetGiftBagInfo();

        StartDrawAwardClick();

        // The reward panel receives the same drawRewardList whose entries were placed into the
        // cells.
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", FeedbackDataCenter.feedBackDrawAwardMsg.drawRewardList);
    }

    /// <summary>
    /// 开始抽奖
    /// </summary>
    public IEnumerator StartRaffleOne(UIOperationFeedbackAwardCtrl awardCtrl, int index, float standingTime = 0.2f)
    {
        // Shows pool count × 3 random pool entries, each for standingTime. A pool of 4 at 0.2 s
        // gives 12 frames, about 2.4 s.
        int position = 0;
        for (int i = 0; i < FeedbackDataCenter.drawPoolList.Count * 3;i++ )
        {
            position = UnityEngine.Random.Range(0, FeedbackDataCenter.drawPoolList.Count);
            awardCtrl.SetRewardData(FeedbackDataCenter.drawPoolList[position % FeedbackDataCenter.drawPoolList.Count],false);
            position++;
            yield return new WaitForSeconds(standingTime);
        }

        // The cell then settles on its real reward when drawRewardList has an entry at this index;
        // otherwise it keeps the last random entry.
        if (FeedbackDataCenter.feedBackDrawAwardMsg.drawRewardList.Count > index)
        {
            awardCtrl.SetRewardData(FeedbackDataCenter.feedBackDrawAwardMsg.drawRewardList[index], false);
        }
    }

    public void OnClick()
    {
        // Any click routed here closes the panel.
        CloseClick();
    }

    private void StopDrawAwardClick()
    {
        // Disables clicks on every grid item, not only the open cells; StartDrawAwardClick
        // re-enables the same set.
        for (int i = 0; i < uiAwadGrid.itemObjList.Count; i++)
        {
            uiAwadGrid.itemObjList[i].GetComponent<UIOperationFeedbackAwardCtrl>().awardCtrl.enabled = false;
        }
    }

    private void StartDrawAwardClick()
    {
        for (int i = 0; i < uiAwadGrid.itemObjList.Count; i++)
        {
            uiAwadGrid.itemObjList[i].GetComponent<UIOperationFeedbackAwardCtrl>().awardCtrl.enabled = true;
        }
    }
}
