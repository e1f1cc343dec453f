/*
 * Shows the ladder medal shop in a grid. Opening registers ShopBuyUpdata, fills the grid and plays
 * a scale-in. Only buy replies whose mallType is LadderMedal rebuild the list. Closing hides the
 * panel and removes the callback, and disabling stops this instance's animations.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILadderMedalShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenLadderMedalShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop(ShopDataCenter.ladderMedalShopList);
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

    public void CloseLadderMedalShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;

        GC_Buy_Mall_Msg packetData = (GC_Buy_Mall_Msg)paras[0];
        if (packetData.mallInfo.mallType == (int)EmShopType.LadderMedal)
        {
            RefreshGoldShop(ShopDataCenter.ladderMedalShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> list = new List<ShopData>();

        foreach (ShopData data in datas)
        {
            // Drops an entry only when its template's shopModel is 2 and its num is 0. A shopModel
            // 2 entry with num above 0, and any other shopModel at any num, stays listed.
            if (data.tmpl.shopModel == 2 && data.num == 0)
            {
                continue;
            }
            list.Add(data);
        }

        // The filtered copy is sorted, so ShopDataCenter.ladderMedalShopList keeps its order.
        list.Sort();
        RefreshGrid(list);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // Clearing first means that when every entry is filtered out, the grid ends up empty
        // rather than stale.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick");
    }
}
