/*
 * Recharge list for one platform. On open it collects each charge template whose platform equals
 * TempAppId and whose statusID has a status template. Each is wrapped with isGet false and no
 * month-card info, then sorted and put in the grid. It applies no VIP filter and registers no data
 * callbacks, so it refreshes only when UpdateRecharge runs, as _OnOpen does.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITempRechargePanel : UIPanelCtrlBase
{
    public UISuperGrid gridCharge;
    public GameObject prefabChargeItem;

    public static string TempAppId = "9876543210";

    protected override void _OnOpen(params object[] obj)
    {
        UpdateRecharge();
    }

    public void UpdateRecharge(params object[] paras)
    {
        List<RechargeItemData> dataList = new List<RechargeItemData>();

        List<ChargeTemplateVO> chargeTmpls = GetJuHeChargeStatusTempData();
        foreach (ChargeTemplateVO chargeTmpl in chargeTmpls)
        {
            RechargeItemData tmp = new RechargeItemData();
            tmp.chargeTempVO = chargeTmpl;
            tmp.isGet = false;
            dataList.Add(tmp);
        }

        Rank(ref dataList);

        gridCharge.SetInfoList<RechargeItemData>(dataList, prefabChargeItem, false, false);
    }

    /// <summary>
    /// Null or empty lists are skipped, since the sort's upper index would be -1.
    /// </summary>
    private void Rank(ref List<RechargeItemData> dataList)
    {
        if (dataList == null || dataList.Count == 0)
            return;
        MUtils.QuickSort<RechargeItemData>(dataList, 0, dataList.Count - 1);
    }

    private List<ChargeTemplateVO> GetJuHeChargeStatusTempData()
    {
        List<ChargeTemplateVO> datas = new List<ChargeTemplateVO>();
        foreach (ChargeTemplateVO item in ChargeTemplateVODataCenter.instance.array)
        {
            if (item.platform != TempAppId)
                continue;

            // A template whose statusID has no status template is left out of the list.
            ChargeStatusTemplateVO statusTemplateVO = ChargeStatusTemplateVODataCenter.GetTemplateVO(item.statusID, false);

            if (statusTemplateVO != null)
            {
                datas.Add(item);
            }
        }

        return datas;
    }
}
