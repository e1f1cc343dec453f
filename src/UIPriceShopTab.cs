/*
 * Drives the special-price shop tab. OnOpen registers the show and buy callbacks and asks the
 * server to show shop 1. Each show reply fills the fixed item slots and schedules either a delayed
 * re-show request or a refresh request. OnClose removes the callbacks, cancels both pending
 * invokes and clears buyShopItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPriceShopTab : UIShopTab
{
    /// <summary>
    /// Static, so it is shared by every instance of this tab. It is set by the item whose buy
    /// request went out and cleared in OnClose.
    /// </summary>
    public static UIPriceShopItem buyShopItem;

    public List<UIPriceShopItem> shopItemList;

    public UILabel shopPermpt;

    private const float ShowInterval = 60.0f;
    private const float MaxTime = 50.0f;

    /// <summary>
    /// Counts ShowShop calls since OnOpen last reset it.
    /// </summary>
    private int showTime = 0;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow, true);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy, true);
        showTime = 0;
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);
        SetItemAnim();
    }

    private void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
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

        GC_Show_SpecialPriceShop_Msg msg = paras[0] as GC_Show_SpecialPriceShop_Msg;
        RefreshItemList(msg.specialPriceShopInfoList);
        // Slots beyond the reply's count are hidden here, because RefreshItemList's Refresh(null)
        // leaves them unchanged.
        for (int i = 0; i < shopItemList.Count; i++)
        {
            if (i < msg.specialPriceShopInfoList.Count)
            {
                shopItemList[i].gameObject.SetActive(true);
            }
            else
            {
                shopItemList[i].gameObject.SetActive(false);
            }
        }
        if (msg.reFreshcdTime <= 0)
        {
            DateTime dataTime = SystemDataCenter.GetServerDateTime();

            //先清除上一次计时
            CancelInvoke("ShowShop");

            //min to hour
            int priceShowTime = constantTemplateVODataCenter.GetTemplateVO(1).onSaleShopTime / 60;
            // Integer division: an onSaleShopTime of 600 gives hour 10, and the re-show is
            // scheduled only while the server hour equals 10.
            if (dataTime.Hour == priceShowTime)
            {
                System.Random ran = new System.Random();
                // Next(50, 60) returns 50 to 59, so the next show request goes out 50 to 59
                // seconds later.
                int nextTime = ran.Next(50, 60);
                Invoke("ShowShop", nextTime);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // The cooldown is divided by 1000, so a value of 90000 schedules RefreshShop 90
            // seconds out. Any earlier pending refresh is cancelled first.
            Invoke("RefreshShop", msg.reFreshcdTime / 1000.0f);
        }
    }

    /// <summary>
    /// 1min to show
    /// </summary>
    public void ShowShop()
    {
        // Each reply in the matching hour schedules another call, so this counter caps the chain.
        // The 50th call cancels without sending, which allows at most 49 requests from here.
        showTime++;
        if (showTime >= MaxTime)
        {
            CancelInvoke("ShowShop");
            return;
        }
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);
    }

    /// <summary>
    /// cd time to refresh
    /// </summary>
    public void RefreshShop()
    {
        SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop(1);
    }

    private void ShopBuy(params object[] paras)
    {
        if (paras.Length == 0) return;
        GC_Buy_SpecialPriceShop_Msg msg = paras[0] as GC_Buy_SpecialPriceShop_Msg;
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"));
        // buyShopItem is null after OnClose or before any buy, and in that case the reply only
        // shows the success tip.
        if (buyShopItem != null)
        {
            buyShopItem.Refresh(msg.specialPriceShopInfo);
        }
    }
    private void RefreshItemList(List<SpecialPriceShopInfo> list)
    {
        for (int i = 0; i < shopItemList.Count; i++)
        {
            // A missing or short list sends null, which Refresh ignores.
            if (list == null || i >= list.Count)
                shopItemList[i].Refresh(null);
            else
                shopItemList[i].Refresh(list[i]);
        }
    }
}
