using UnityEngine;

/// <summary>
/// Grid cell for one shop entry (ShopData): the item with its bundle size and name, the price of
/// the next purchase with its currency icon, and the purchase-limit prompt. Clicks go to the
/// panel's handler through the grid callback; its buy button opens the purchase of a count.
/// </summary>
public class UIShopItemDetail : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public UILabel lblName;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;

    [HideInInspector]
    public ShopData shopData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        shopData = data.mDataBase as ShopData;
        if (shopData == null || shopData.tmpl == null)
        {
            return;
        }
        ShopUtil.SetItemInfo(shopData.tmpl, iconCtrl, lblName);
        costImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.sellType, shopData.tmpl.sellID));
        costNum.text = shopData.GetPrice(1).ToString();
        ShopUtil.SetShopPromptText(shopData, promptLabel);
    }

    public void OnBuyClick()
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ShopMulBuy, shopData);
    }
}
