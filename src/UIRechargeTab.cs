/*
 * Builds the list inside the recharge tab. While open, it listens to player info,
 * first-charge-double data and month-card data. Every update rebuilds the whole list from the
 * charge templates: it links each template to its month-card or first-charge record, drops entries
 * the player's VIP level does not allow, sorts the rest and hands them to the grid.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIRechargeTab : MonoBehaviour
{
    public UIRechargePanel rechargePanel;

    public GameObject prefabChargeItem;

    public UISuperGrid gridCharge;

    public void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
    }

    public void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO,UpdateVipInfo,true);
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge,true);
            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateRecharge,true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateVipInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateRecharge);
        }
    }

    public void UpdateVipInfo(params object[] paras)
    {
        // A player info change can move the VIP level, which affects both the score widget and the
        // VIP filter, so the list is rebuilt as well.
        rechargePanel.vipScoreCtrl.SetData();
        UpdateRecharge(null);
    }

    public void UpdateRecharge(params object[] paras)
    {
        List<ChargeFirstDoubleInfo> doubleList = ChargeDataCenter.GetFirstRechargeDoubleInfo();

        List<MonthCardInfo> monthCards = ChargeDataCenter.GetMonthCardInfo();

        List<RechargeItemData> dataList = new List<RechargeItemData>();

        int iCurrentVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        List<ChargeTemplateVO> chargeTmpls = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO chargeTmpl in chargeTmpls)
        {
            RechargeItemData tmp = new RechargeItemData();
            tmp.chargeTempVO = chargeTmpl;

            // A month card is matched on MonthCardInfo.rechargeId equal to the template's
            // statusID. An unmatched card keeps a null monthCardInfo and shows as unbought.
            if (chargeTmpl.isMonthCard > 0)
            {
                if (monthCards != null)
                {
                    foreach (MonthCardInfo info in monthCards)
                    {
                        if (info.rechargeId == chargeTmpl.statusID)
                        {
                            tmp.monthCardInfo = info;
                            break;
                        }
                    }
                }
            }
            else
            {
                // For ordinary charges, isGet becomes true when a first-double record with
                // chargeId equal to statusID exists. A null list leaves every entry false.
                tmp.isGet = false;
                if (doubleList != null)
                {
                    foreach (ChargeFirstDoubleInfo doubleInfo in doubleList)
                    {
                        if (doubleInfo.chargeId == chargeTmpl.statusID)
                        {
                            tmp.isGet = true;
                            break;
                        }
                    }
                }
            }
            // An entry shows only when the player's VIP level reaches vipLimit and vipLimit is
            // below 100. At VIP 3, a limit of 5 is hidden; a limit of 100 or more is never shown.
            if (iCurrentVip >= tmp.chargeTempVO.vipLimit)
            {
                if (tmp.chargeTempVO.vipLimit < 100)
                {
                    dataList.Add(tmp);
                }
            }

        }

        Rank(ref dataList);

        gridCharge.SetInfoList<RechargeItemData>(dataList, prefabChargeItem, false, false);
    }

    /// <summary>
    /// Sorts in place over indexes 0 to Count - 1. Null or empty lists are skipped, since the upper
    /// bound would be -1.
    /// </summary>
    private void Rank(ref List<RechargeItemData> dataList)
    {
        if (dataList == null || dataList.Count == 0)
            return;
        MUtils.QuickSort<RechargeItemData>(dataList, 0, dataList.Count - 1);
    }
}
