/*
 * Quick-purchase panel for one item tied to a harem entry. _OnOpen stores the item ID and the
 * harem template, then requests slot item data from DynamicDataCenter with SetData as the
 * callback; _OnClose removes that callback. SetData fills the title, icon, tip, owned count and
 * single-unit price. It stops early if the item template or its shop entry is missing. Buy
 * purchases one unit. Use passes the bag item and the template to HaremBatchUsePanel and closes
 * this panel.
 */
using UnityEngine;

public class HaremQuickBuyPanel : UIPanelCtrlBase
{
    public UILabel lableTitle;
    public UILabel labelTip;
    public UILabel labelPrice;
    public UILabel labelItemCount;
    public UIIconCtrl itemIcon;
    int itemId;
    ShopData shopData;
    HaremTemplateVO haremdata;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length < 1)
        {
            Debug.LogError("There is wrong params for HaremQuickBuyPanel");
            return;
        }
        itemId = (int)obj[0];
        haremdata = (HaremTemplateVO)obj[1];


        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetData, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Unregisters SetData so that data callbacks arriving after close no longer write this
        // panel's labels.
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetData);
    }

    public void SetData(params object[] paras)
    {
        ItemTemplateVO itemTVO = StaticDataCenter.GetItemTemplateVO(itemId);

        if (itemTVO == null)
        {
            return;
        }


        shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemId);

        // With no shop entry, shopData stays null, the labels keep their earlier text and the buy
        // click does nothing.
        if (shopData == null)
        {
            return;
        }

        int ticketPrice = shopData.GetPrice(1);

        string title = StormLocalization.Get("id_item_buy_item");

        string tip = StormLocalization.Get(shopData.tmpl.buyDescribe);

        lableTitle.text = title;
        itemIcon.SetInfo(
            MUtils.GetItemQualityColor(itemTVO.trait) + StormLocalization.Get(itemTVO.nameID),
            0,
            itemTVO.piture,
            itemTVO.trait,
            itemTVO.uppicture,
            null
        );
        labelTip.text = tip;

        string countText = string.Empty;

        int itemCount = BagDataCenter.GetItemNumByID(itemId);

        if (itemCount > 0)
        {
            // Owned counts above zero get one colour tag; otherwise a red 0 is shown.
            countText = string.Format("[ffd535]{0}[-]", itemCount);
        }
        else
        {
            countText = "[ff0000]0[-]";
        }

        labelItemCount.text = string.Format(StormLocalization.Get("Id_General_OwnCount2"), countText);
        labelPrice.text = ticketPrice.ToString();
    }

    public void OnBuyBtnClicked()
    {
        if(shopData != null)
        {
            shopData.Buy(1);
        }
    }

    public void OnUseBtnClicked()
    {
        ItemDataInfo itemData = BagDataCenter.GetItemByID(itemId);
        if (itemData == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientItem"),true);
            return;
        }
        else
        {
            // Arguments follow the order HaremBatchUsePanel._OnOpen reads them: the item first,
            // then the template.
            UIPanelManagerLocal.instance.OpenPanel("Harem/HaremBatchUsePanel", itemData,haremdata);
            CloseClick();
            return;
        }
    }

    public void OnClick()
    {
        CloseClick();
    }
}
