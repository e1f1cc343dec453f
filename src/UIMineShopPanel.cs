/*
 * Shows the grab-mine shop in a grid built from ShopDataCenter.grabMineShopList. OpenMineShop
 * activates the panel, registers ShopBuyUpdata and animates the new items. CloseMineShop hides the
 * panel and removes the callback. Only buy replies whose mallType is GrabMine trigger a rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMineShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenMineShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop(ShopDataCenter.grabMineShopList);
        SetItemAnim();
    }

    private void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public void CloseMineShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;

        GC_Buy_Mall_Msg packetData = (GC_Buy_Mall_Msg)paras[0];
        if (packetData.mallInfo.mallType == (int)EmShopType.GrabMine)
        {
            RefreshGoldShop(ShopDataCenter.grabMineShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> list = new List<ShopData>();

        foreach (ShopData data in datas)
        {
            // Entries whose template shopModel is 2 are hidden once num drops to 0. For example,
            // shopModel 2 with num 1 still shows, and shopModel 1 with num 0 still shows.
            if (data.tmpl.shopModel == 2 && data.num == 0)
            {
                continue;
            }
            list.Add(data);
        }

        // Sorting the new list keeps the shared grabMineShopList unchanged.
        list.Sort();
        RefreshGrid(list);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // An empty or null result still clears the grid first.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick");
    }
}
