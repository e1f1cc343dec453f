/*
 * Shows one month-card offer and the player's state for it, and sends a claim request or opens the
 * recharge panel when its buttons are clicked. SetInfo must run before either click handler,
 * because both read the template it stores. From the card's status, SetInfo switches one fixed set
 * of widgets on or off, and no other method touches them.
 */
using UnityEngine;


public class MonthCardItemCtrl : MonoBehaviour {

    public UILabel lblDes;
    public UILabel lblImmediatlyGet;
    public UILabel lblRemainDays;
    public GameObject objAlreadyGetRewardNotice;
    public UIButton3 btnContinueBuy;
    
    public UIButton3 btnBuy;
    public UIButton3 btnGetReward;

    public GameObject objAlreadyGetReward;
    public GameObject objRemainDays;

    public GameObject objchargeNotice;

    public UILabel lblReChargeText;

    public ChargeTemplateVO chargeTempVO;

    public MonthCardInfo monthCardInfo;

    /// <summary>
    /// A null monCardInfo is drawn exactly like the NOT_BUY status: only the buy button and the
    /// coin-reward notice show. Every branch reads chargeTemp, so it must not be null.
    /// </summary>
    public void SetInfo(ChargeTemplateVO chargeTemp, MonthCardInfo monCardInfo)
    {
        chargeTempVO = chargeTemp;
        monthCardInfo = monCardInfo;
        lblDes.text = chargeTempVO.monthCardDailyGet.ToString();

        if(monthCardInfo == null)
        {
            objAlreadyGetRewardNotice.SetActive(false);
            btnBuy.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);

            objAlreadyGetReward.SetActive(false);
            objRemainDays.SetActive(false);

            objchargeNotice.SetActive(true);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);

            btnContinueBuy.gameObject.SetActive(false);
        }
        else
        {
            // Status values that match no case leave every widget as the previous call left it.
            // Only lblDes and the optional price label are refreshed for them.
            switch ((EmMonthCardStatus)monthCardInfo.status)
            {
                case EmMonthCardStatus.NOT_BUY:
                    objAlreadyGetRewardNotice.SetActive(false);
                    btnBuy.gameObject.SetActive(true);
                    btnGetReward.gameObject.SetActive(false);

                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(false);

                    objchargeNotice.SetActive(true);
                    lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);

                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                // Bought but unclaimed today: the days left and the claim button are shown.
                case EmMonthCardStatus.NOT_GET:
                    objAlreadyGetRewardNotice.SetActive(false);

                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(true);

                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(true);

                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case EmMonthCardStatus.ALREADY_GET:
                    objAlreadyGetRewardNotice.SetActive(true);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(false);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    // isMonthCard 1 uses a 30-day threshold and 3 uses a 7-day one. For example,
                    // type 1 with leftDays 12 shows the continue-buy button and hides the
                    // already-claimed marker. Any other isMonthCard value leaves both widgets
                    // unchanged.
                    if (chargeTempVO.isMonthCard == 1)
                    {
                        objAlreadyGetReward.SetActive(monthCardInfo.leftDays >= 30);
                        btnContinueBuy.gameObject.SetActive(monthCardInfo.leftDays < 30);
                    }
                    else if (chargeTempVO.isMonthCard == 3)
                    {
                        objAlreadyGetReward.SetActive(monthCardInfo.leftDays >= 7);
                        btnContinueBuy.gameObject.SetActive(monthCardInfo.leftDays < 7);
                    }
                    break;
            }
        }


        // The price label is optional in the prefab, so it is filled only when it is assigned.
        if (null != lblReChargeText)
        {
            lblReChargeText.text = string.Format(StormLocalization.Get("moneyKey"), chargeTempVO.chargeRmb);
        }
    }

    /// <summary>
    /// Numbers with a fractional part are formatted with two decimals. Whole numbers get one comma
    /// before the last three characters, so 12345 gives "12,345" and 999 stays "999".
    /// </summary>
    private string GetValueStr(float value)
    {
        if ((int)value < value)
        {
            return string.Format("{0:N2}", value);
        }

        string strValue = value.ToString();
        if (strValue.Length > 3)
        {
            return strValue.Substring(0, strValue.Length - 3)
                        + "," + strValue.Substring(strValue.Length - 3, 3);
        }
        return strValue;
    }

   
    public void OnBtnGetRewardClick()
    {
        // The request is sent only for a stored template that is marked as a card type
        // (isMonthCard above 0). It passes the template ID.
        if (chargeTempVO != null && chargeTempVO.isMonthCard > 0)
        {
            MonthCardCGMessage.CG_Get_MonthCard(chargeTempVO.ID, true);
        }
    }

    public void OnBtnRechargeClick()
    {
        // Stops here and lets the helper show its tip while the recharge feature is closed.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.Recharge))
            return;
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

}
