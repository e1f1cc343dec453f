/*
 * One row of a growth gift list. It shows the progress text, the rewards, and one of three state
 * buttons chosen by rewardState. Two optional badges appear when the progress text contains
 * particular goal keys. The claim button sends a reward request using the condition stored by the
 * last SetInfo.
 */
using UnityEngine;

public class UITencentPrivilegeGrowUpGiftItem : UISuperGridItemCtrl
{
    public AwardGridCtrl    gridCtrl;
    public GameObject       getBtn;
    public GameObject       nooverBtn;
    public GameObject       overBtn;

    public UILabel          lblTitle;
    public GameObject       luxuObj;
    public GameObject       yearObj;

    OperationCondition operationCondition;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        operationCondition = data.mDataBase as OperationCondition;
        if (operationCondition == null)
        {
            return;
        }

        lblTitle.text = OperationActivityDataCenter.GetProgressText(operationCondition.activityItemBean);
        gridCtrl.ShowAwards(operationCondition.activityItemBean.itemRewardList, false, false, 0f);
        // All three buttons are hidden first, so exactly one shows afterwards: rewardState 2 shows
        // overBtn, 1 shows getBtn, and any other value shows nooverBtn.
        getBtn.gameObject.SetActive(false);
        overBtn.gameObject.SetActive(false);
        nooverBtn.gameObject.SetActive(false);
        if (operationCondition.activityItemBean.rewardState == 2)
        {
            overBtn.gameObject.SetActive(true);
        }
        else if (operationCondition.activityItemBean.rewardState == 1)
        {
            getBtn.gameObject.SetActive(true);
        }
        else
        {
            nooverBtn.gameObject.SetActive(true);
        }

        // Each badge is optional, is reset to hidden, and is shown only when the progress text
        // contains its key.
        if (null != luxuObj)
        {
            luxuObj.SetActive(false);
            if (operationCondition.activityItemBean.progress.Contains("Oper_Activity_Diamond_Day02_GOAL"))
            {
                luxuObj.SetActive(true);
            }
        }
        if (null != yearObj)
        {
            yearObj.SetActive(false);
            if (operationCondition.activityItemBean.progress.Contains("Oper_Activity_Diamond_Day03_GOAL"))
            {
                yearObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Uses the condition from the last SetInfo, so it depends on SetInfo having received
    /// OperationCondition data.
    /// </summary>
    public void OnRewardBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(operationCondition.activityList.activityId, operationCondition.activityItemBean.activityItemId, 0, true);
    }

    /// <summary>
    /// 开通蓝钻按钮点击处理
    /// </summary>
    public void OnClickBlueDiamond()
    {
        QQGameHallSDK.mInstance.PayBlueVip();
    }
}
