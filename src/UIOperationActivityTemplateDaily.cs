/*
 * Shows a multi-day activity: the current day's rewards, progress and claim state, a row of day
 * markers along a slider, and a final reward. OnOpen takes an OperationActiviyData as its first
 * argument. If that argument is missing, it closes the template; otherwise it stores the data and
 * calls Init. Init reads activityItemDetail to start the end countdown and lay out every widget.
 * Clicking a day marker opens a detail panel for that day's ActivityItemBean, and the today button
 * sends a claim for the item picked by curDay.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationActivityTemplateDaily : UIOperationActivityTemplate
{
    public AwardGridCtrl dayList;
    public AwardGridCtrl todayAwardList;
    public UILabel todayNotice;
    public UILabel rechargeNum;
    public UILabel prompt;
    public UIButton3 todayGetBtn;
    public UIButton3 todayOverBtn;
    public UIButton3 todayNooverBtn;
    public AwardCtrl finalAward;

    public List<AwardCtrl> daysList;
    public int sliderWidth;
    public UISlider slider;

    /// <summary>
    /// Item for the current day, looked up in Init by curDay; when no item matches it is null and
    /// the today section is not refreshed.
    /// </summary>
    private ActivityItemBean curActivityItem;

    public override void OnOpen(UIPanelCtrlBase parentPanel,params object[] obj)
    {
        base.OnOpen(parentPanel,obj);

        // With no argument, or one that is not OperationActiviyData, the template closes itself
        // and Init is never reached.
        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData data = obj[0] as OperationActiviyData;
        if (data == null)
        {
            OnClose();
            return;
        }

        activityData = data;

        Init();
    }

    public override void OnClose()
    {
        base.OnClose();

        activityData = null;
    }

    public override void Init()
    {
        base.Init();
        
       
        // Time left until the activity ends, as endTime minus the current server time; handed to
        // the countdown with the endTimer method name.
        long endTime = activityData.activityItemDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(endTime, gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime);
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        curActivityItem = null;
        curActivityItem = OperationActivityDataCenter.GetActivityItemBeanById(activityData.activityItemDetail, activityData.activityItemDetail.curDay);
        // Hidden up front so the get button stays hidden when no item matches curDay.
        todayGetBtn.gameObject.SetActive(false);
        if (curActivityItem != null)
        {
            todayAwardList.ShowAwards(curActivityItem.itemRewardList);

            todayNotice.text = OperationActivityDataCenter.GetProgressText(curActivityItem);
            // The number shown is what follows the last '#' in progress. For example, "a#b#300"
            // gives "300". A string ending in '#' gives empty text and hides the label. With no
            // '#', LastIndexOf returns -1, so the whole string is used.
            int index = curActivityItem.progress.LastIndexOf('#') + 1;
            string numText = curActivityItem.progress.Substring(index);
            rechargeNum.gameObject.SetActive(!string.IsNullOrEmpty(numText));
            rechargeNum.text = numText;

            // rewardState 2 shows the finished button, 1 the claim button and 0 the not-finished
            // button; any other value hides all three.
            if (curActivityItem.rewardState == 2)
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(true);
                todayNooverBtn.gameObject.SetActive(false);
            }
            else if (curActivityItem.rewardState == 1)
            {
                todayGetBtn.gameObject.SetActive(true);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(false);
            }
            else if (curActivityItem.rewardState == 0)
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(true);
            }
            else
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(false);
            }
        }

        List<RewardData> list = new List<RewardData>();
        // Markers are spaced by an equal integer share of sliderWidth; for example, 600 over 7
        // days gives 85, so markers sit at x = 0, 85, …, 510.
        int width = sliderWidth / activityData.activityItemDetail.activityItemBeanList.Count;
        int i = 0;
        for (; i < activityData.activityItemDetail.activityItemBeanList.Count; i++)
        {
            ActivityItemBean bean = activityData.activityItemDetail.activityItemBeanList[i];

            // Each day becomes a condition-kind entry with count 1. Its icon id depends on whether
            // that day is claimed (rewardState 2). It carries the bean in data so
            // OnDayConditionClick can recover it.
            RewardData rewardData = new RewardData();
            rewardData.rewardKind = (int)EItemType.ActivityCondition;
            rewardData.rewardCount = 1;
            if (bean.rewardState==2)
            {
                rewardData.rewardId = 9007006;
            }
            else
            {
                rewardData.rewardId = 9007005;
            }
            rewardData.data = bean;
            list.Add(rewardData);

            // Marker i is shown, bound to its entry and the click handler, and placed at i*width.
            // Its quality background, name and number are hidden so only the icon remains.
            daysList[i].gameObject.SetActive(true);
            daysList[i].SetRewardData(rewardData, false, false, 0f);
            daysList[i].SetOnClickFunc(OnDayConditionClick);
            daysList[i].transform.localPosition = new Vector3(i*width,0,0);
            daysList[i].IconCtrl.qualityBg.gameObject.SetActive(false);
            daysList[i].IconCtrl.lblName.gameObject.SetActive(false);
            daysList[i].IconCtrl.lblNumber.gameObject.SetActive(false);

            // Reference comparison, so this matches only the very object the lookup returned. With
            // 7 days and the current item at index 3, the slider is set to 3/7 ≈ 0.43.
            if (bean == curActivityItem)
            {
                slider.value = (float)i/activityData.activityItemDetail.activityItemBeanList.Count;
            }
        }

        // When the overall reward state is 2, the slider is filled completely, overriding the
        // per-day position.
        if (activityData.activityItemDetail.globalRewardState == 2)
        {
            slider.value = 1;
        }

        // i carries on from the day count, so markers beyond the number of days are hidden.
        for (; i < daysList.Count; i++)
        {
            daysList[i].gameObject.SetActive(false);
        }

        // Only the first global reward is shown; with an empty list, finalAward keeps what it
        // showed before.
        if (activityData.activityItemDetail.globalRewardList.Count > 0)
        {
            finalAward.SetRewardData(activityData.activityItemDetail.globalRewardList[0], false, false, 0f);
        }


        // The localized prompt receives the number of days as its first format argument.
        prompt.text = string.Format(StormLocalization.Get("Operation_activity_daily_prompt"),activityData.activityItemDetail.activityItemBeanList.Count);


    }

    /// <summary>
    /// Ignores null entries and entries not carrying an ActivityItemBean. Otherwise it opens the
    /// day detail panel with the bean first and the activity list second, the order
    /// UIOperationDayDetail reads them in.
    /// </summary>
    private void OnDayConditionClick(RewardData data)
    {
        if (data == null)
        {
            return;
        }
        ActivityItemBean itemBean = data.data as ActivityItemBean;
        if (itemBean == null)
        {
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/OperationDayDetail", itemBean,activityData.activityListData);
    }


    private void endTimer()
    {
        
    }

    /// <summary>
    /// Requests the reward for the current day's item under this activity's id, using
    /// curActivityItem as set by the last Init.
    /// </summary>
    public void OnTodayBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(activityData.activityListData.activityId, curActivityItem.activityItemId, 1);
    }
}
