/*
 * Grid row for one activity condition, filled from an OperationCondition carried in the item info.
 * Recharge-type activities show a limit number and a recharge button that is disabled at zero.
 * Other activities show progress text and pick among the claim button, finished button, jump
 * button or not-finished label by rewardState. The click handlers act on the condition stored by
 * the last SetInfo call.
 */
using UnityEngine;

public class UIOperationConditionItem : UISuperGridItemCtrl
{
    public UILabel title;
    public AwardGridCtrl gridCtrl;
    public UIButton3 rewardBtn;
    public UIButton3 jumpBtn;
    public UIButton3 overBtn;
    public UIButton3 rechargeBtn;
    public UILabel nooverLabel;

    private OperationCondition operationCondition;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A payload that is not an OperationCondition returns early and leaves the widgets as a
        // previous bind set them.
        operationCondition = data.mDataBase as OperationCondition;
        if (operationCondition == null)
        {
            return;
        }

        if (OperationActivityDataCenter.IsRechargeActivity(operationCondition.activityList.type)) 
        {
            // A limit of 0 or less greys out and disables the recharge button.
            int limitNum = OperationActivityDataCenter.GetLimitNum(operationCondition.activityItemBean);
            title.text = limitNum.ToString();
            rechargeBtn.SetState(limitNum > 0);
            rechargeBtn.isEnabled = (limitNum > 0);

            rewardBtn.gameObject.SetActive(false);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
            nooverLabel.gameObject.SetActive(false);

            rechargeBtn.gameObject.SetActive(true);
        }
        else
        {
            title.text = OperationActivityDataCenter.GetProgressText(operationCondition.activityItemBean);

        
        // rewardState 2 shows the finished button and 1 the claim button. Any other value shows
        // the jump button when jumpTo is set, else the not-finished label.
        if (operationCondition.activityItemBean.rewardState == 2)
        {
            rewardBtn.gameObject.SetActive(false);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(true);
            nooverLabel.gameObject.SetActive(false);
        }
        else if (operationCondition.activityItemBean.rewardState == 1)
        {
            rewardBtn.gameObject.SetActive(true);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
            nooverLabel.gameObject.SetActive(false);
        }
        else
        {
            rewardBtn.gameObject.SetActive(false);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
            nooverLabel.gameObject.SetActive(false);

            if (string.IsNullOrEmpty(operationCondition.activityItemBean.jumpTo))
            {
                nooverLabel.gameObject.SetActive(true);
            }
            else
            {
                jumpBtn.gameObject.SetActive(true);
            }
        }
            
            rechargeBtn.gameObject.SetActive(false);
        }

        // Rewards are shown in both branches.
        gridCtrl.ShowAwards(operationCondition.activityItemBean.itemRewardList);
    }

    public void OnRewardBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(operationCondition.activityList.activityId, operationCondition.activityItemBean.activityItemId, 1);
    }

    public void OnJumpToBtnClick()
    {
        if (!string.IsNullOrEmpty(operationCondition.activityItemBean.jumpTo))
        {
            OperationActivityDataCenter.Jump(operationCondition.activityItemBean.jumpTo);
        }
    }

    public void OnRechargeBtnClick()
    {
        // For recharge items, jumpTo holds a number parsed as the charge status to look up; a
        // non-numeric jumpTo makes int.Parse throw a FormatException.
        ChargeTemplateVO vo = ChargeDataCenter.GetChargeTemplateVOByStatus(int.Parse(operationCondition.activityItemBean.jumpTo));

        #region  OffToggle
        // If neither function 10001 nor 10002 is switched off, the choice panel opens with the
        // template; if either is switched off, the SDK recharge runs directly.
        if (!FunctionOpenMgr.CheckFunctionOffByGM(10001))
        {
            if (!FunctionOpenMgr.CheckFunctionOffByGM(10002))
            {
                JuheChoosePanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/JuHePanel") as JuheChoosePanel;
                panel.SetChargeTmpl(vo);
            }
            else
            {
                RechargeManager.GetInstance().SDKRecharge(vo);
            }
        }
        else
        {
            RechargeManager.GetInstance().SDKRecharge(vo);
        }
        #endregion

        // Recorded through DataEyeUtil on every path, whichever recharge route ran.
        DataEyeUtil.GetInstance().DataEyeRecordCharge(vo);
    }
}
