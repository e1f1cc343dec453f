using UnityEngine;

/// <summary>
/// One row of the daily top-up template: the top-up reward, its two display texts and a top-up
/// button; a row already topped up today shows the done mark instead of the button.
/// </summary>
public class UIOperationActivityDailyRechargeItem : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public UILabel lblDisplay;
    public UILabel lblDisplay1;
    public UIButton3 rechargeBtn;
    public GameObject rechargedMark;

    private OperationActivityDailyRechargeItemData itemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        itemData = data.mDataBase as OperationActivityDailyRechargeItemData;
        if (itemData == null)
        {
            return;
        }

        iconCtrl.SetInfo(itemData.tmpl.itemId, itemData.tmpl.itemType, itemData.tmpl.itemNum);
        lblDisplay.text = StormLocalization.Get(itemData.tmpl.dayRechargeDisplay);
        if (lblDisplay1 != null)
        {
            lblDisplay1.text = StormLocalization.Get(itemData.tmpl.dayRechargeDisplay1);
        }
        rechargeBtn.gameObject.SetActive(!itemData.hasRecharged);
        rechargedMark.SetActive(itemData.hasRecharged);
    }

    public void OnRechargeBtnClick()
    {
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.Recharge))
            return;
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }
}
