/*
 * Lists the gift shop items the player may see at their VIP level and rebuilds the grid when a buy
 * reply for the gift shop type arrives. OnOpen registers ShopBuyUpdata for SHOP_BUY, fills the
 * grid and animates each item. OnClose removes the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGiftShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGiftShop();
        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;

        GC_Buy_Mall_Msg packetData = (GC_Buy_Mall_Msg)paras[0];
        if (packetData.mallInfo.mallType == (int)EmShopType.Gift)
        {
            RefreshGiftShop();
        }
    }

    private void RefreshGiftShop()
    {
        List<ShopData> list = new List<ShopData>();

        int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (var data in ShopDataCenter.giftShopList)
        {
            // Items up to three VIP levels above the player stay visible. At vipLv 5, an item
            // needing VIP 8 is listed and one needing VIP 9 is skipped.
            if (data.tmpl.vip > vipLevel + 3)
            {
                continue;
            }
            list.Add(data);
        }

        list.Sort(CompareTo);
        RefreshGrid(list);
    }

    /// <summary>
    /// Puts higher VIP requirements first and, at equal VIP, orders by ascending tmpl.sort. Buy
    /// counts do not change the result. A null other returns 1, which places me after it. Example:
    /// a VIP 8 item comes before a VIP 5 item, and two VIP 5 items with sort 2 and 7 come in that
    /// order.
    /// </summary>
    private int CompareTo(ShopData me, ShopData other)
    {
        ShopData otherShop = other;
        if (otherShop == null)
        {
            return 1;
        }

        if (me.mallInfo.buyCount == 0 && other.mallInfo.buyCount == 0)
        {
            if (me.tmpl.vip == otherShop.tmpl.vip)
            {
                return me.tmpl.sort.CompareTo(otherShop.tmpl.sort);
            }

            return -me.tmpl.vip.CompareTo(otherShop.tmpl.vip);
        }

        if (me.tmpl.vip == otherShop.tmpl.vip)
        {
            return me.tmpl.sort.CompareTo(otherShop.tmpl.sort);
        }

        return -me.tmpl.vip.CompareTo(otherShop.tmpl.vip);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // Clearing first means an empty filtered list leaves an empty grid.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick");
    }
}
