/*
 * Runs the club special-price shop tab. Opening registers show and buy callbacks and asks the
 * server for the shop. Closing removes the callbacks, cancels pending Invoke calls and clears
 * buyShopItem. Each show reply refills the grid and schedules the next request. With a refresh
 * countdown left, RefreshShop fires when it ends. Otherwise, during the configured refresh hour,
 * ShowShop asks again after a random delay, and its reply comes back through ShopShow to schedule
 * the next round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIClubLimitShopTab : UIShopTab
{
    /// <summary>
    /// Set outside this class. ShopShow's buy counterpart, ShopBuy, refreshes it with the entry
    /// from the buy reply, and OnClose clears it.
    /// </summary>
    public static UIPriceShopItem buyShopItem;
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    const float ShowInterval = 60f;
    const float MaxTime = 50f;
    /// <summary>
    /// Counts ShowShop calls for this component's lifetime. Once the count reaches MaxTime, the
    /// polling loop stops.
    /// </summary>
    private int showTime;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow,true);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy, true);
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop((int)EmSpecialPriceShopType.ClubShop, true);
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_BUY, ShopBuy);
        CancelInvoke("ShowShop");
        CancelInvoke("RefreshShop");
        buyShopItem = null;
    }

    private void ShopShow(params object[] paras)
    {
        if (paras.Length == 0) return;
        GC_Show_SpecialPriceShop_Msg specialPriceShowShopCGMessage = paras[0] as GC_Show_SpecialPriceShop_Msg;
        RefreshItemList(specialPriceShowShopCGMessage.specialPriceShopInfoList);

        // A positive countdown schedules a refresh. Zero or less means the shop is only re-polled
        // while the server hour matches the refresh hour.
        if (specialPriceShowShopCGMessage.reFreshcdTime <= 0)
        {
            DateTime now = SystemDataCenter.GetServerDateTime();
            CancelInvoke("ShowShop");
            // The template value divided by 60 gives an hour to compare with the server clock. For
            // example 1200 gives 20, so polling runs only while the hour is 20.
            int showTime = ClubConstantTemplateVODataCenter.GetTemplateVO(1).clubGrabShopRefreshTime / 60;
            if (now.Hour == showTime)
            {
                System.Random random = new System.Random();
                // The upper bound is exclusive, so the delay is 50 to 59 seconds.
                int invokeTime = random.Next(50, 60);
                Invoke("ShowShop", invokeTime);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // reFreshcdTime is divided by 1000 for Invoke's seconds, so 90000 schedules
            // RefreshShop after 90 seconds.
            Invoke("RefreshShop", specialPriceShowShopCGMessage.reFreshcdTime / 1000f);
        }
    }

    public void ShowShop()
    {
        showTime++;
        // After MaxTime calls the loop ends; the request below is what would trigger the next
        // ShopShow.
        if (showTime >= MaxTime)
        {
            CancelInvoke("ShowShop");
            return;
        }
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop((int)EmSpecialPriceShopType.ClubShop, true);
    }

    public void RefreshShop()
    {
        SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop((int)EmSpecialPriceShopType.ClubShop, true);
    }

    private void ShopBuy(params object[] paras)
    {
        if (paras.Length == 0) return;
        GC_Buy_SpecialPriceShop_Msg msg = paras[0] as GC_Buy_SpecialPriceShop_Msg;
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");
        if (buyShopItem != null)
        {
            buyShopItem.Refresh(msg.specialPriceShopInfo);
        }
    }

    private void RefreshItemList(List<SpecialPriceShopInfo> list)
    {
        shopItemGrid.SetInfoList(list, shopItemPerfab,false);
        SetItemAnim();
    }

    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            // Each item scales from 0.01 to full size under this component's instance id, which
            // OnDisable uses to stop all of them at once.
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, UnityEngine.Vector3.one * 0.01f, UnityEngine.Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }
    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
