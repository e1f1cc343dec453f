/*
 * Shows the roulette shop's items in a grid built from ShopDataCenter.rouletteShopList. Opening
 * activates the panel, registers ShopBuyUpdata and animates the new items. Closing hides the panel
 * and removes the callback. Disabling stops this instance's animations.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRouletteShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenRouletteShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop(ShopDataCenter.rouletteShopList);
        SetItemAnim();
    }

    public void CloseRouletteShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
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
        // There is no mallType check, so every non-empty SHOP_BUY reply rebuilds the roulette
        // list, whichever shop it came from.
        if (paras.Length <= 0) return;
        RefreshGoldShop(ShopDataCenter.rouletteShopList);
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> list = new List<ShopData>();

        foreach (ShopData data in datas)
        {
            // Hides an entry only when both conditions hold, shopModel 2 and num 0; everything
            // else is listed.
            if (data.tmpl.shopModel == 2 && data.num == 0)
            {
                continue;
            }
            list.Add(data);
        }

        // Only the new list is reordered; the shared roulette list keeps its order.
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
