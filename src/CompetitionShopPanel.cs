/*
 * Shows the competition shop. Opening shows the panel, registers ShopBuyUpdata for SHOP_BUY data,
 * builds the grid from the competition shop list and plays a scale-in animation on each item.
 * Closing hides the panel and unregisters the callback. Animations are keyed by this instance's id
 * and stopped in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public void OpenCompetitionShop()
    {
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop(ShopDataCenter.competitionShopList);
        SetItemAnim();
    }
    void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }
    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            // Each item grows from 0.01 to full scale over 0.2 with an ease-out curve.
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one*0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }
    public void CloseCompetitionShop()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        // Only purchases with mallType 11 refresh this grid; purchase messages for other shops are
        // ignored.
        if (msg.mallInfo.mallType == 11)
        {
            RefreshGoldShop(ShopDataCenter.competitionShopList);
        }

    }

    void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> datasList = new List<ShopData>();
        int playerLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData data in datas)
        {
            // Skips items whose VIP requirement is above the player's vipLv, and items with
            // shopModel 2 whose num is 0. The survivors are sorted with ShopData's own ordering.
            if (data.tmpl.vip > playerLv || (data.tmpl.shopModel == 2 && data.num == 0))
            {
                continue;
            }
            datasList.Add(data);
        }
        datasList.Sort();
        RefreshGrid(datasList);
    }


    public void RefreshGrid(List<ShopData> list)
    {
        // The grid is cleared first, so a null or empty list leaves it empty.
        shopItemGrid.ClearObjList(true);
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick",true);
    }
}
