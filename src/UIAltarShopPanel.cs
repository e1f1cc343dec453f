/*
 * Shows the altar shop's items in a grid and rebuilds the grid when a purchase reply for the altar
 * shop type arrives. OpenAltarShop activates the panel, registers ShopBuyUpdata for SHOP_BUY data,
 * fills the grid from ShopDataCenter.altarShopList and then plays a scale-in on each item.
 * CloseAltarShop hides the panel and removes the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAltarShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenAltarShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop(ShopDataCenter.altarShopList);
        // Runs after the grid is filled, so it animates the item objects just created: each grows
        // from 1% to full scale, with a duration argument of 0.2.
        SetItemAnim();
    }

    private void OnDisable()
    {
        // Stops every animation started under this instance's id, so items don't keep animating
        // while the panel is hidden.
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public void CloseAltarShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;

        GC_Buy_Mall_Msg packetData = (GC_Buy_Mall_Msg)paras[0];
        if (packetData.mallInfo.mallType == (int)EmShopType.Altar)
        {
            RefreshGoldShop(ShopDataCenter.altarShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        // Sorting a copy leaves the order of ShopDataCenter's shared list unchanged.
        List<ShopData> list = new List<ShopData>();

        foreach (ShopData data in datas)
        {
            list.Add(data);
        }

        list.Sort();
        RefreshGrid(list);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // Clearing first means an empty or null list leaves an empty grid instead of the previous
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
