/*
 * Minimal recharge cell. It shows the template's awardNum in a fixed description and, on click,
 * sends the template straight to RechargeManager's SDK payment with no status checks.
 */
using UnityEngine;
public class UITempRechargeItemCtrl : UISuperGridItemCtrl
{

    public UILabel lblDes;

    public RechargeItemData rechargeItemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rechargeItemData = (RechargeItemData)data.mDataBase;
        lblDes.text = string.Format("充值{0}元宝", rechargeItemData.chargeTempVO.awardNum);
    }

    public void OnBtnRechargeClick()
    {
        RechargeManager.GetInstance().SDKRecharge(rechargeItemData.chargeTempVO);
    }

    
}
