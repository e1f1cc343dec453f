/*
 * Limited-time offers panel. On open it requests the activity detail. When the data arrives, it
 * starts the end countdown, fills each box with the matching gift bean and selects a default box.
 * Selecting a box shows its charge progress and gift value, one of the buy, receive or
 * already-received buttons, and the gift contents. Charging opens the recharge panel only for the
 * default box or earlier ones, and receiving sends a reward request for the selected box. Resume
 * asks the server for the detail again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOperationLimitedTimeOffersPanel : UIPanelCtrlBase
{
    // 倒计时
    public UICountDownTimer countDownTimer;
    //物品奖励
    public AwardGridCtrl gridCtrl;
    // 累积已充值数
    public UILabel lblChargeNum;
    // 礼物价值
    public UILabel lblGiftValue;
    // 活动宝箱列表
    public List<UIOperationLimitedTimeOffersBox> boxList;
    // 购买物状态按钮
    public GameObject buyObj;
    // 领取状态按钮
    public GameObject canReceiveObj;
    // 已领取状态
    public GameObject alreadyReceiveObj;

    /// <summary>
    /// Last detail received; a refresh with no argument reuses it.
    /// </summary>
    private OperationActiviyData operationActiviyData;
    private UIOperationLimitedTimeOffersBox curOfferBox;
    /// <summary>
    /// Box whose selection mark is on. It is cleared on each refresh so the default box is selected
    /// again, and OnBoxClick compares against it to skip reselecting the same box.
    /// </summary>
    private UIOperationLimitedTimeOffersBox lastOfferBox;
   
    #region overridden methods
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        //请求活动详情（返回活动基础信息。）
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(RefreshInterfaceData));
    }

    protected override void _OnClose()
    {
        // Unregisters the callback added in _OnOpen. Delegates with the same target and method
        // compare equal, so a new instance matches.
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, new DynamicDataCenter.DataReceiveDelegate(RefreshInterfaceData));

        base._OnClose();
    }

    protected override void _OnResume()
    {
        if(OperationActivityDataCenter.GetActivityByTYpe(ActivityType.LIMITTIMEOFFER) != null &&
            OperationActivityDataCenter.GetActivityByTYpe(ActivityType.LIMITTIMEOFFER).activityListData != null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(OperationActivityDataCenter.GetActivityByTYpe(ActivityType.LIMITTIMEOFFER).activityListData.activityId, true);
        }
    }

    #endregion

    private void RefreshInterfaceData(params object[] paras)
    {
        if (paras.Length > 0)
        {
            operationActiviyData = (OperationActiviyData)paras[0];
        }

        if (operationActiviyData == null)
        {
            return;
        }

        lastOfferBox = null;

        //倒计时
        long time = operationActiviyData.activityItemDetail.endTime - SystemDataCenter.GetServerTime();
        if (countDownTimer != null)
        {
            countDownTimer.StartCountDown(time);
        }

        //初始化活动
        for (int i = 0; i < boxList.Count;i++ )
        {
            // Boxes beyond the bean count are left untouched and keep whatever they last showed.
            if (i < operationActiviyData.activityItemDetail.activityItemBeanList.Count)
            {
                boxList[i].SetInfo(operationActiviyData.activityItemDetail.activityItemBeanList[i], gameObject, "OnBoxClick");
            }
        }

        //默认选择
        if (CheckCurBeanIndex() != -1 && CheckCurBeanIndex() < boxList.Count)
        {
            // The default is the first unachieved bean (state 0). For example, states 2, 1, 0, 0
            // select index 2.
            UIOperationLimitedTimeOffersBox tempBox = boxList[CheckCurBeanIndex()];
            if (tempBox != null)
            {
                OnBoxClick(tempBox);
            }
        }
    }

    /// <summary>
    /// 寻找当前还可购买的礼物序号
    /// </summary>
    private int CheckCurBeanIndex()
    {
        // Returns the first bean with rewardState 0, clamped to the last box, or the last box when
        // none is 0. With three boxes and the first 0 at bean 5, the result is 2. With no boxes,
        // the unclamped index or -1 is returned, and the caller's range check rejects it.
        int index = -1;

        for (int i = 0; i < operationActiviyData.activityItemDetail.activityItemBeanList.Count;i++ )
        {
            if (operationActiviyData.activityItemDetail.activityItemBeanList[i].rewardState == 0)
            {
                index = i;
                if (index >= boxList.Count && boxList.Count > 0)
                {
                    index = boxList.Count - 1;
                }
                break;
            }
        }

        if (index == -1)
        {
            index = boxList.Count - 1;
        }

        return index;
    }

    /// <summary>
    /// 点击的礼物在列表中的序号
    /// </summary>
    private int CheckClickBeanIndex(ActivityItemBean itemBean)
    {
        // Matches by activityItemId and returns -1 when the bean is not in the current detail.
        int index = -1;
        for (int i = 0; i < operationActiviyData.activityItemDetail.activityItemBeanList.Count; i++)
        {
            if (operationActiviyData.activityItemDetail.activityItemBeanList[i].activityItemId == itemBean.activityItemId)
            {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// 获取进度
    /// </summary>
    /// <param name="tempIndex">0:绑钻进度 1:礼物总价值</param>
    private string GetProgress(int tempIndex)
    {
        string progress = string.Empty;
        // progress is '#'-separated, and a missing part gives an empty string. For example,
        // "300#980" gives "300" for 0 and "980" for 1.
        string[] progressArray = curOfferBox.activityItemBean.progress.Split(new char[]{'#'});
        if (tempIndex < progressArray.Length)
        {
            progress = progressArray[tempIndex];
        }

        return progress;
    }

    private void OnBoxClick(UIOperationLimitedTimeOffersBox limitTimeOfferBox)
    {
        if (limitTimeOfferBox == null)
        {
            return;
        }

        // curOfferBox is set before the same-box check, so it still ends up equal to lastOfferBox
        // when the box is already selected.
        curOfferBox = limitTimeOfferBox;

        if (lastOfferBox == curOfferBox)
        {
            return;
        }

        if (lastOfferBox != null)
        {
            lastOfferBox.selectStatus.SetActive(false);
        }

        curOfferBox.selectStatus.SetActive(true);

        lblChargeNum.text = string.Format(StormLocalization.Get("OperationLimitTimeOfferChargeNum"), GetProgress(0));
        lblGiftValue.text = string.Format( StormLocalization.Get("OperationLImitTimeOfferGiftValue"),GetProgress(1));

        // All three buttons are hidden first, so a rewardState other than 0, 1 or 2 shows none.
        buyObj.SetActive(false);
        canReceiveObj.SetActive(false);
        alreadyReceiveObj.SetActive(false);

        switch (curOfferBox.activityItemBean.rewardState)
        {
            case 0:
                buyObj.SetActive(true);
                break;
            case 1:
                canReceiveObj.SetActive(true);
                break;
            case 2:
                alreadyReceiveObj.SetActive(true);
                break;
        }

        // Gift contents come from the first reward's item template, whose useID names the gift
        // template. If either lookup fails, the grid stays as it was.
        if(curOfferBox.activityItemBean.itemRewardList.Count > 0)
        {
            giftTemplateVO template = null;
            ItemTemplateVO tempItem = StaticDataCenter.GetItemTemplateVO(curOfferBox.activityItemBean.itemRewardList[0].rewardId);
            if(tempItem != null)
            {
                template = StaticDataCenter.GetGifTemplateVO(tempItem.useID);
            }

            if(template != null)
            {
                gridCtrl.ShowGiftItem(template);
            }
        }

        // Recorded only after a full update, so the next selection can clear this box's mark.
        lastOfferBox = curOfferBox;
    }

    public void OnChargeBtnClick()
    {
        // Charging is allowed for the default box or any earlier one. With the default at index 2,
        // clicking the box at index 3 shows the unlock-previous tip instead.
        if (CheckClickBeanIndex(curOfferBox.activityItemBean) <= CheckCurBeanIndex())
        {
            //打开充值面板
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel",1);
        }
        else
        {
            //本档暂未领取，请先领取前一档礼包
            UIPopTipsManager.PopText(StormLocalization.Get("OperationLimitTimeOfferUnlockNext"));
        }
    }

    /// <summary>
    /// Requests the reward for the selected box; a box must have been selected first.
    /// </summary>
    public void OnReceiveBtnClick()
    {
        //领取奖励
        ActivityCGMessage.CG_Get_ActivityReward(operationActiviyData.activityListData.activityId, curOfferBox.activityItemBean.activityItemId, 0, true);

	}
}
