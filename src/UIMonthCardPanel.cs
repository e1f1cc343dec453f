/*
 * Month-card panel with two fixed card slots. While open, it listens for MONTH_CARD_DATA. Each
 * update walks the charge templates in list order, gives the first month-card template to
 * monthcardCtrl25 and the second to monthcardCtrl50, and ignores any later ones.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIMonthCardPanel : UIPanelCtrlBase
{
    public MonthCardItemCtrl monthcardCtrl25;
    public MonthCardItemCtrl monthcardCtrl50;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {

            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateMonthCard,true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateMonthCard);
        }
    }

    public void UpdateMonthCard(params object[] paras)
    {
        // The card list is scanned for every slot, so it must not be null here.
        List<MonthCardInfo> lst = ChargeDataCenter.GetMonthCardInfo();
        bool bGot25 = false;
        bool bGot50 = false;

        List<ChargeTemplateVO> chargeTmpls = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO chargeTmpl in chargeTmpls)
        {
            if (chargeTmpl.isMonthCard > 0)
            {
                if (bGot25 == false)
                {
                    // Each slot is first set with no card info, then set again if a card's
                    // rechargeId matches the template's statusID. A card that was never bought
                    // therefore shows as unbought.
                    monthcardCtrl25.SetInfo(chargeTmpl, null);
                    foreach (MonthCardInfo cInfo in lst)
                    {
                        if (cInfo.rechargeId == chargeTmpl.statusID)
                        {
                            monthcardCtrl25.SetInfo(chargeTmpl, cInfo);
                            break;
                        }
                    }
                    bGot25 = true;
                }
                else if (bGot50 == false)
                {
                    monthcardCtrl50.SetInfo(chargeTmpl, null);
                    foreach (MonthCardInfo cInfo in lst)
                    {
                        if (cInfo.rechargeId == chargeTmpl.statusID)
                        {
                            monthcardCtrl50.SetInfo(chargeTmpl, cInfo);
                            break;
                        }
                    }
                    bGot50 = true;
                }

            }
        }
    }
}
