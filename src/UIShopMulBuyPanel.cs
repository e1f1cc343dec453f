using UnityEngine;

/// <summary>
/// Purchase of a count of one shop entry (opened with its ShopData): the count, from 1 up to the
/// purchases still open when the entry has a limit, and the price of that count. Confirming with
/// too little of the currency opens the currency's source panel instead; the purchase reply's
/// handlers refresh the shop.
/// </summary>
public class UIShopMulBuyPanel : UIPanelCtrlBase
{
    public UILabel numberLabel;
    public UILabel costNum;

    private ShopData shopData;
    private int sellNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length < 1)
        {
            return;
        }
        shopData = (ShopData)obj[0];
        sellNum = 1;
        ShowCount();
    }

    private void ShowCount()
    {
        numberLabel.text = sellNum.ToString();
        costNum.text = shopData.GetPrice(sellNum).ToString();
    }

    public void OnAddClick()
    {
        if (shopData.tmpl.shopModel != (int)EmShopModel.EmGroceryNotLimit && sellNum >= shopData.num)
        {
            return;
        }
        sellNum++;
        ShowCount();
    }

    public void OnReduceClick()
    {
        if (sellNum > 1)
        {
            sellNum--;
            ShowCount();
        }
    }

    public void OnConfirmClick()
    {
        if (ShopUtil.GetCostOwnNum((EItemType)shopData.tmpl.sellType, shopData.tmpl.sellID) < shopData.GetPrice(sellNum))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", shopData.tmpl.sellID, (EItemType)shopData.tmpl.sellType);
            return;
        }
        shopData.Buy(sellNum);
        CloseClick();
    }
}
