/*
 * Shows the shake-dice shop in a grid. The list is rebuilt on opening, on buy replies whose
 * mallType is ShakeDice, and on HERO_DATA_LIST updates. Opening registers both callbacks and
 * animates the items. Closing hides the panel and removes both callbacks, and disabling stops this
 * instance's animations.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShakeDiceShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenShakeDiceShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        // The same RefreshShop is registered for hero list updates, so any change to hero data
        // rebuilds the grid too. Its parameters are ignored.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, RefreshShop, true);
        RefreshShop();
        SetItemAnim();
    }

    public void CloseShakeDiceShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, RefreshShop);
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

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;

        GC_Buy_Mall_Msg packetData = (GC_Buy_Mall_Msg)paras[0];
        if (packetData.mallInfo.mallType == (int)EmShopType.ShakeDice)
        {
            RefreshShop();
        }
    }

    private void RefreshShop(params object[] paras)
    {
        // Returning here skips ClearObjList, so the grid keeps whatever it showed before.
        if (ShopDataCenter.shakeDiceShopList == null) return;
        List<ShopData> list = new List<ShopData>();

        foreach (ShopData data in ShopDataCenter.shakeDiceShopList)
        {
            // Entries with template shopModel 2 drop out once num reaches 0. Any other combination
            // stays in the list.
            if (data.tmpl.shopModel == 2 && data.num == 0)
            {
                continue;
            }
            list.Add(data);
        }

        // Sorting a new list leaves ShopDataCenter.shakeDiceShopList in its stored order.
        list.Sort();
        RefreshGrid(list);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick");
    }
}
