/*
 * Shows the club normal shop. On open, and after each SHOP_BUY reply for the CLUBNORMAL mall type,
 * it filters ShopDataCenter.clubNormalShopList, sorts it with ShopData's own ordering and rebuilds
 * the grid with a scale-in animation. Entries needing a higher VIP level than the player has are
 * left out, as are month-card entries whose num is 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubNormalShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata,true);
        RefreshNormalShop();
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        // Buy replies for other shop types leave this grid unchanged.
        if (msg.mallInfo.mallType == (int)EmShopType.CLUBNORMAL)
        {
            RefreshNormalShop();
        }
    }

    void RefreshNormalShop()
    {
        List<ShopData> tmpList=new List<ShopData>();
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        for (int i = 0; i < ShopDataCenter.clubNormalShopList.Count; i++)
        {
            // For example, an entry with vip 3 is hidden at vipLv 2 and shown at vipLv 3.
            if (ShopDataCenter.clubNormalShopList[i].tmpl.vip > vipLv)
            {
                continue;
            }
            if (ShopDataCenter.clubNormalShopList[i].tmpl.shopModel == (int)EmShopModel.monthCard_shop && ShopDataCenter.clubNormalShopList[i].num == 0)
            {
                continue;
            } 
            tmpList.Add(ShopDataCenter.clubNormalShopList[i]);
        }
        tmpList.Sort();
        RefreshGrid(tmpList);
    }

    private void RefreshGrid(List<ShopData> list)
    {
        // The grid is cleared first, so an empty result leaves no old items behind.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        // Item clicks are sent by name to OnShopItemClick on this GameObject.
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");
        SetItemAnim();
    }

    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, UnityEngine.Vector3.one*0.01f, UnityEngine.Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }
    void OnDisable()
    {
        // Stops every scale-in animation started under this instance id once the tab is disabled.
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
