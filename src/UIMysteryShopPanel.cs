using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mystery shop page of the combined shop, with sub-tabs: 0 the mystery shop, 1 the black
/// market. Selecting a sub-tab asks for its shop; the list reply of the selected shop fills the
/// grid with UIMysteryShopItem rows, which read curSelectIndex to know which sub-shop they were
/// filled for, and a buy reply marks the row bought. The combined shop opens it on a sub-tab and
/// closes it with CloseClick.
/// </summary>
public class UIMysteryShopPanel : MonoBehaviour
{
    static UIMysteryShopPanel instance;

    public UITabCtrl tabCtrl;
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    [HideInInspector]
    public int curSelectIndex;

    private List<MysteryCommonShopItem> shopItems = new List<MysteryCommonShopItem>();

    public static UIMysteryShopPanel GetInstance()
    {
        return instance;
    }

    public void OpenMysteryShop(int tabIndex)
    {
        instance = this;
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_LIST, ShopListUpdata, true);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_BUY, ShopBuyUpdata, true);
        tabCtrl.SelectTab(tabIndex);
    }

    public void OnTabSelected(int select)
    {
        curSelectIndex = select;
        if (select == 0)
        {
            MysteryShopCGMessage.CG_Show_MysteryShop();
        }
        else
        {
            BlackMarketeerCGMessage.CG_Show_BlackMarketeer();
        }
    }

    /// <summary>Shows the list reply of the selected shop; the other shop's is left alone.</summary>
    public void ShopListUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_MysteryShop_List_Msg mystery = paras[0] as GC_MysteryShop_List_Msg;
        GC_BlackMarketeer_List_Msg blackMarket = paras[0] as GC_BlackMarketeer_List_Msg;
        if (curSelectIndex == 0 && mystery != null)
        {
            shopItems.Clear();
            foreach (MysteryShopInfo info in mystery.MysteryShopInfoList)
            {
                shopItems.Add(new MysteryCommonShopItem { mysteryInfo = info, mysteryVO = MysticalShopTemplateVODataCenter.GetTemplateVO(info.shopId) });
            }
            RefreshGrid();
        }
        else if (curSelectIndex == 1 && blackMarket != null)
        {
            shopItems.Clear();
            foreach (BlackMarketeerInfo info in blackMarket.BlackMarketeerInfoList)
            {
                shopItems.Add(new MysteryCommonShopItem { blackMarketInfo = info, blackMarketVO = BlackMarketTemplateVODataCenter.GetTemplateVO(info.shopId) });
            }
            RefreshGrid();
        }
    }

    /// <summary>Marks the bought row of the selected shop.</summary>
    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_MysteryShop_Msg mystery = paras[0] as GC_Buy_MysteryShop_Msg;
        GC_Buy_BlackMarketeer_Msg blackMarket = paras[0] as GC_Buy_BlackMarketeer_Msg;
        foreach (MysteryCommonShopItem item in shopItems)
        {
            if (mystery != null && item.mysteryInfo != null && item.mysteryInfo.shopId == mystery.shopid)
            {
                item.mysteryInfo.isBuy = 1;
            }
            else if (blackMarket != null && item.blackMarketInfo != null && item.blackMarketInfo.shopId == blackMarket.shopid)
            {
                item.blackMarketInfo.isBuy = 1;
            }
        }
        RefreshGrid();
    }

    private void RefreshGrid()
    {
        shopItemGrid.SetInfoList(shopItems, shopItemPerfab);
    }

    public void CloseClick()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_LIST, ShopListUpdata);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_BUY, ShopBuyUpdata);
        gameObject.SetActive(false);
        if (instance == this)
        {
            instance = null;
        }
    }
}
