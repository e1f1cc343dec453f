/*
 * Renders one recharge-list cell and handles its button. SetInfo unpacks the grid item's
 * RechargeItemData and takes one of two paths. Month-card templates show a total diamond count and
 * set the four buttons from the card's status and remaining days. Ordinary templates show either
 * the first-time bonus or the repeat bonus. OnBtnRechargeOrGetAwardClick repeats the same status
 * and day tests to choose between claiming today's card reward and starting a payment, so the two
 * methods must be changed together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RechargeItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgIcon;
    public UILabel lblName;
    public UILabel lblDes;
    public UILabel lblPrice;
    public UILabel lblRemainDays;
    public UIButton3 btnBuy;
    public UIButton3 btnGetReward;
    public UIButton3 btnAlreadyGetReward;
    public UIButton3 btnContinueCharge;
    public UILabel lblReChargeText;
    public GameObject objRecommonedTips;
    public GameObject objFirstRechargeTips;

    /// <summary>
    /// Kept on the cell because the click handler receives the cell and reads this same data that
    /// SetInfo displayed.
    /// </summary>
    public RechargeItemData rechargeItemData;

    public GameObject objQQBlueVip;
    public UILabel lblQQOriginPrice;
    public GameObject objQQYellowVip;
    public UILabel lblQQYellowPrice;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // data.mDataBase must hold a RechargeItemData, or this cast throws.
        rechargeItemData = (RechargeItemData)data.mDataBase;

        imgIcon.SetImage(rechargeItemData.chargeTempVO.iconID);

        lblName.text = StormLocalization.Get(rechargeItemData.chargeTempVO.nameLangId);

        objRecommonedTips.gameObject.SetActive(rechargeItemData.chargeTempVO.isRecommoned);

        lblPrice.text = string.Format(StormLocalization.Get("moneyKey"), rechargeItemData.chargeTempVO.chargeRmb);

        // Any positive isMonthCard counts as a month card, but only values 1 and 3 get a
        // description and a day threshold below: 1 pairs with 30 days and 3 with 7.
        if (rechargeItemData.chargeTempVO.isMonthCard > 0)
        {
            if (rechargeItemData.chargeTempVO.isMonthCard == 1)
            {
                // The total is awardNum plus 30 daily payouts, wrapped in a colour tag. For
                // example, awardNum 300 with monthCardDailyGet 100 gives 300 + 100 * 30 = 3300.
                lblDes.text = string.Format(StormLocalization.Get("MonthCard_Charge_Total_Get{0}Diamond"), string.Format("[5eff19] {0} [-]",
                    rechargeItemData.chargeTempVO.awardNum + (rechargeItemData.chargeTempVO.monthCardDailyGet * 30)));
            }
            else if (rechargeItemData.chargeTempVO.isMonthCard == 3)
            {
                // Same formula over 7 days: awardNum 300 with daily 100 gives 300 + 700 = 1000.
                lblDes.text = string.Format(StormLocalization.Get("MonthCard_Charge_Total_Get{0}Diamond"), string.Format("[5eff19] {0} [-]",
                    rechargeItemData.chargeTempVO.awardNum + (rechargeItemData.chargeTempVO.monthCardDailyGet * 7)));
            }

            objFirstRechargeTips.gameObject.SetActive(false);
            lblRemainDays.text = string.Empty;
            // A template with no card info is treated like NOT_BUY: only the buy button and the
            // price are shown.
            if (rechargeItemData.monthCardInfo == null)
            {
                btnBuy.gameObject.SetActive(true);
                lblPrice.gameObject.SetActive(true);
                btnGetReward.gameObject.SetActive(false);
                btnAlreadyGetReward.gameObject.SetActive(false);
                btnContinueCharge.gameObject.SetActive(false);
            }
            else
            {
                // status is an integer cast to the enum. A value outside the three cases leaves
                // every button's visibility unchanged.
                switch ((EmMonthCardStatus)rechargeItemData.monthCardInfo.status)
                {
                    case EmMonthCardStatus.NOT_BUY:
                        btnBuy.gameObject.SetActive(true);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(false);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        break;
                    // Bought but today's reward not yet claimed: show the remaining days and the
                    // claim button.
                    case EmMonthCardStatus.NOT_GET:
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        
                        btnBuy.gameObject.SetActive(false);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(true);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        break;
                    case EmMonthCardStatus.ALREADY_GET:
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);

                        lblPrice.gameObject.SetActive(true);
                        btnBuy.gameObject.SetActive(false);
                        btnGetReward.gameObject.SetActive(false);
                        // After today's reward is taken, renewal is offered only when fewer days
                        // remain than the card's period. A 30-day card with leftDays 12 shows the
                        // continue button; with 30 or more it shows the already-claimed button.
                        if (rechargeItemData.chargeTempVO.isMonthCard == 1)
                        {
                            btnAlreadyGetReward.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays >= 30);
                            btnContinueCharge.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays < 30);
                        }
                        else if (rechargeItemData.chargeTempVO.isMonthCard == 3)
                        {
                            btnAlreadyGetReward.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays >= 7);
                            btnContinueCharge.gameObject.SetActive(rechargeItemData.monthCardInfo.leftDays < 7);
                        }
                        // The recharge label is filled one frame later through SetText, not here.
                        StartCoroutine(SetText());
                       
                        break;
                }
            }
        }
        else
        {
            btnContinueCharge.gameObject.SetActive(false);

            // isGet is true when the doubled first charge was already used for this template, so
            // the repeat bonus notFirstGive replaces firstGive.
            if (!rechargeItemData.isGet)
            {
                lblDes.text =  string.Format(StormLocalization.Get("Charge_FirstReturn{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.firstGive));
                objFirstRechargeTips.gameObject.SetActive(true);
            }
            else
            {
                lblDes.text = string.Format(StormLocalization.Get("Charge_Return_Extra{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.notFirstGive));
                objFirstRechargeTips.gameObject.SetActive(false);
            }

            btnBuy.gameObject.SetActive(true);

            lblRemainDays.text = string.Empty;
            lblPrice.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            btnAlreadyGetReward.gameObject.SetActive(false);
            
        }

    }

    /// <summary>
    /// Waits until the end of the frame, then writes the formatted price into lblReChargeText if
    /// that label is assigned. It is started only from the ALREADY_GET branch of SetInfo.
    /// </summary>
    private IEnumerator SetText()
    {
        yield return new WaitForEndOfFrame();
        if (null != lblReChargeText)
        {
            lblReChargeText.text = string.Format(StormLocalization.Get("moneyKey"), rechargeItemData.chargeTempVO.chargeRmb);
        }
    }

    /// <summary>
    /// Values with a fractional part use the N2 format (grouped, two decimals). Whole values get a
    /// comma before their last three characters, so 12345 becomes "12,345" and 999 stays "999".
    /// </summary>
    private string GetValueStr(float value)
    {
        if ((int)value < value)
        {
            return string.Format("{0:N2}", value);
        }
        string str = value.ToString();
        if (str.Length <= 3)
        {
            return str;
        }
        return str.Substring(0, str.Length - 3) + "," + str.Substring(str.Length - 3, 3);
    }



    /// <summary>
    /// Returns silently if the cell has no data or no template. Otherwise bRecharge comes from the
    /// same cases SetInfo uses for the buttons: a missing card or NOT_BUY pays; NOT_GET sends a
    /// claim for the template ID; ALREADY_GET pays only below the period's day count; every
    /// ordinary template pays.
    /// </summary>
    public void OnBtnRechargeOrGetAwardClick(RechargeItemCtrl item)
    {
        if (item.rechargeItemData != null && item.rechargeItemData.chargeTempVO != null)
        {
            bool bRecharge = false;
            if (item.rechargeItemData.chargeTempVO.isMonthCard > 0)
            {
                if (item.rechargeItemData.monthCardInfo == null)
                {
                    bRecharge = true;
                }
                else
                {
                    switch ((EmMonthCardStatus)item.rechargeItemData.monthCardInfo.status)
                    {
                        case EmMonthCardStatus.NOT_BUY:
                            bRecharge = true;
                            break;
                        case EmMonthCardStatus.NOT_GET:
                            MonthCardCGMessage.CG_Get_MonthCard(item.rechargeItemData.chargeTempVO.ID, true);
                            break;
                        case EmMonthCardStatus.ALREADY_GET:
                            if (item.rechargeItemData.chargeTempVO.isMonthCard == 1)
                            {
                                if (item.rechargeItemData.monthCardInfo.leftDays < 30)
                                {
                                    bRecharge = true;
                                }
                            }
                            else if (item.rechargeItemData.chargeTempVO.isMonthCard == 3)
                            {
                                if (item.rechargeItemData.monthCardInfo.leftDays < 7)
                                {
                                    bRecharge = true;
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                bRecharge = true;
            }

            // Two GM function switches pick the payment route. When neither is off, the chooser
            // panel opens with the template; when either is off, RechargeManager starts the SDK
            // payment directly.
            if (bRecharge)
            {
                ChargeTemplateVO _ChartTmpl = item.rechargeItemData.chargeTempVO;
                if (FunctionOpenMgr.CheckFunctionOffByGM(10001) == false)
                {
                    if (FunctionOpenMgr.CheckFunctionOffByGM(10002) == false)
                    {
                        JuheChoosePanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/JuHePanel") as JuheChoosePanel;
                        panel.SetChargeTmpl(_ChartTmpl);
                    }
                    else
                    {
                        RechargeManager.GetInstance().SDKRecharge(_ChartTmpl);
                    }
                }
                else
                {
                    RechargeManager.GetInstance().SDKRecharge(_ChartTmpl);
                }
                // The charge is recorded on both routes, after the chooser or the payment has been
                // started.
                DataEyeUtil.GetInstance().DataEyeRecordCharge(_ChartTmpl);
            }
        }
    }

}
