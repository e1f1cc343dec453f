/*
 * First-recharge gift panel. While open, it listens for FIRST_RECHARGE_DATA and redraws on each
 * update, plus once on open. A redraw shows the configured gift bag's contents and switches
 * between the recharge and claim buttons by first-charge status. It closes the panel once the gift
 * is claimed.
 */
using UnityEngine;

public class UIFirstRechargePanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;
    public UIButton btnRecharge;
    public UIButton btnGetGiftBag;

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);

        // Draws at once from the current data instead of waiting for the first callback.
        UpdateFirstRechargeInfo();
    }

    protected override void _OnClose()
    {
        // Removes the callback so a closed panel stops redrawing.
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo,true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        }
    }

    public void UpdateFirstRechargeInfo(params object[] paras)
    {
        // The into-bag animation plays on the first redraw after the flag is raised, then the flag
        // is cleared, so it runs once per raise.
        if (ChargeDataCenter.canPlayFirstRechargeReward)
        {
            awardGrid.PlayItemIntoBagAnimation();
            ChargeDataCenter.canPlayFirstRechargeReward = false;
        }

        // The gift is found through a chain of lookups: the constant firstRecharge item template,
        // then its useID, then that gift template.
        int templateId = StaticDataCenter.GetConstVO().firstRecharge;

        ItemTemplateVO vo = StaticDataCenter.GetItemTemplateVO(templateId);

        if (vo != null)
        {
            giftTemplateVO giftVo = giftTemplateVODataCenter.GetTemplateVO(vo.useID, true);
            awardGrid.ShowGiftItem(giftVo);
        }
        GC_Charge_First_Msg firstInfo = ChargeDataCenter.GetFirstRechargeInfo();

        if (firstInfo != null)
        {
            // chargeFirst reuses the month-card status values: not bought shows recharge, bought
            // but unclaimed shows claim, and claimed closes the panel.
            switch ((EmMonthCardStatus)firstInfo.chargeFirst)
            {
                case EmMonthCardStatus.NOT_BUY:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
                case EmMonthCardStatus.NOT_GET:
                    btnRecharge.gameObject.SetActive(false);
                    btnGetGiftBag.gameObject.SetActive(true);
                    break;
                case EmMonthCardStatus.ALREADY_GET:
                    CloseClick();
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
            }
        }
    }



    public void OnGotoRechargePanelClick()
    {
        // The panel closes before the function check, so it is gone even when the recharge panel
        // does not open.
        CloseClick();
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge, false))
        {
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

    public void OnGetGiftBagClick()
    {
        ChargeCGMessage.CG_Charge_First_Draw(true);
    }
}
