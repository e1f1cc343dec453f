/*
 * Lists the gold shop items whose VIP requirement the player already meets and rebuilds the grid
 * when a buy reply for the gold shop type arrives. OnOpen registers ShopBuyUpdata and plays a
 * scale-in on each item. OnClose removes the callback, and OnDisable stops this instance's
 * animations.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGoldShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    
    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop();
        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    private void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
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
        if (packetData.mallInfo.mallType == (int)EmShopType.Gold)
        {
            RefreshGoldShop();
        }
    }

    private void RefreshGoldShop()
    {
        List<ShopData> list = new List<ShopData>();

        int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (var data in ShopDataCenter.goldShopList)
        {
            // There is no margin above the player's level: at vipLv 3, items needing VIP 0 to 3
            // are shown and an item needing VIP 4 is hidden.
            if (data.tmpl.vip > vipLevel)
            {
                continue;
            }
            list.Add(data);
        }

        // Sorts the filtered copy with ShopData's own comparison, so ShopDataCenter.goldShopList
        // keeps its stored order.
        list.Sort();
        RefreshGrid(list);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // The grid is cleared first, so an empty list leaves it empty rather than showing the old
        // items.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick");
    }
}
