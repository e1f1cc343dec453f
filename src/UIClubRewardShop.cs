/*
 * Shows the club reward shop. On open, and after each SHOP_BUY reply of type CLUBREWARD, it
 * rebuilds the grid from ShopDataCenter.clubRewardShopList. Only the VIP level filters entries
 * here, and the kept list is sorted with ShopData's own ordering before the scale-in animation
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubRewardShop : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata,true);
        RefreshRewardShop();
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
        // Purchases in other shop types do not rebuild this grid.
        if (msg.mallInfo.mallType == (int)EmShopType.CLUBREWARD)
        {
            RefreshRewardShop();
        }
    }

    void RefreshRewardShop()
    {
        List<ShopData> tmpList=new List<ShopData>();
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        for (int i = 0; i < ShopDataCenter.clubRewardShopList.Count; i++)
        {
            // Entries whose vip requirement is above the player's vipLv are hidden; equal levels
            // are shown.
            if (ShopDataCenter.clubRewardShopList[i].tmpl.vip > vipLv)
            {
                continue;
            }
            tmpList.Add(ShopDataCenter.clubRewardShopList[i]);
        }
        tmpList.Sort();
        RefreshGrid(tmpList);
    }

    private void RefreshGrid(List<ShopData> list)
    {
        // Clearing first keeps an empty list from showing earlier items.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        // Item clicks reach OnShopItemClick on this GameObject by name.
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");
        SetItemAnim();
    }

    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            // Every item starts at 0.01 scale and grows to full size. All of them share this
            // instance id so that OnDisable can stop them together.
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, UnityEngine.Vector3.one*0.01f, UnityEngine.Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }
    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
