using UnityEngine;
using Xunit;

// Job: shops (tests/FeatureShopTests.cs): the shop's discount tab asks for its offers when it
// opens; the reply is kept for the tab and fills its offer slots.
[Collection("Game")]
public class FeatureShopTests
{
    // Job: the gold tab lists its entries in their rows' order; a cell's buy opens the purchase of
    // a count, which with too few diamonds opens their source instead, else buys; the reply shows
    // the cell's next price.
    [Fact]
    public void GoldTabListsItsEntriesInOrderAndACellBuysACount()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ShopMulBuy, true);
        UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", true);
        ServerReplies.Table<PvPshopTemplateVODataCenter>(
            new PvPshopTemplateVO { ID = 501, shopType = (int)EmShopType.Gold, sellType = (int)EItemType.Diamond, price = 10, sort = 2, shopModel = 3, purchaseQuantity = 3 },
            new PvPshopTemplateVO { ID = 502, shopType = (int)EmShopType.Gold, sellType = (int)EItemType.Diamond, price = 10, sort = 1, shopModel = 3, purchaseQuantity = 3, isIncreasing = 1, increasingPrice = 5 });
        GC_Show_Mall_List_Msg list = new GC_Show_Mall_List_Msg();
        list.mallInfoList.Add(new MallInfo { shopId = 501, mallType = (int)EmShopType.Gold });
        list.mallInfoList.Add(new MallInfo { shopId = 502, mallType = (int)EmShopType.Gold });
        MallGCHandler.GC_Show_Mall_List(DataCenterTests.Received(list, (m, w) => m.Write(w), (m, r) => m.Read(r)));
        UITotalShop shop = FeatureHeroTests.Open<UITotalShop>(UIPanelDefine.UITotalShop, 0);
        UISuperGrid grid = ((UIGoldShopTab)shop.tabs[0]).shopItemGrid;
        Assert.Equal(new[] { 502, 501 }, grid.itemInfoList.GetRange(0, 2).ConvertAll(i => ((ShopData)i.mDataBase).id));

        UIShopItemDetail cell = grid.itemObjList[0].GetComponent<UIShopItemDetail>();
        cell.OnBuyClick();
        UIShopMulBuyPanel buy = (UIShopMulBuyPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.ShopMulBuy);
        buy.OnAddClick();
        Assert.Equal("2", buy.numberLabel.text);
        Assert.Equal("25", buy.costNum.text);
        RoleDataCenter.roleInfoData.roleResBean.diamond = 24;
        buy.OnConfirmClick();
        Assert.True(UIPanelManagerLocal.instance.IsPanelOpen("City/MaterialOriginPanel"));
        Assert.Throws<System.InvalidOperationException>(() => ServerReplies.Sent(NetMessageType.CG_Buy_Mall));

        RoleDataCenter.roleInfoData.roleResBean.diamond = 25;
        buy.OnConfirmClick();
        CG_Buy_Mall_Msg request = new CG_Buy_Mall_Msg();
        request.Read(ServerReplies.Body(NetMessageType.CG_Buy_Mall));
        Assert.Equal(new[] { (int)EmShopType.Gold, 502, 2 }, new[] { request.mallType, request.shopId, request.count });
        GC_Buy_Mall_Msg bought = new GC_Buy_Mall_Msg { mallInfo = new MallInfo { shopId = 502, mallType = (int)EmShopType.Gold, buyCount = 2 } };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Buy_Mall), NetMessageType.GC_Buy_Mall, bought.Write);
        Assert.Equal("20", grid.itemObjList[0].GetComponent<UIShopItemDetail>().costNum.text);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UITotalShop);
    }

    // Job: the black market opened by a battle shows its open tip back in the city; the tip opens
    // the combined shop on the black market, which asks for it and lists the goods of its list
    // reply; a buy with too few diamonds opens their source, else it is sent and its reply marks
    // the row bought; the mystery shop tab asks for its shop.
    [Fact]
    public void BlackMarketListsTheGoodsItAskedForAndMarksTheBoughtOne()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        GC_Update_OpenFunction_Msg open = new GC_Update_OpenFunction_Msg();
        open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = (int)FUN_TYPE.FUN_TPYE_MYSTERY_SHOP });
        open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = FunctionOpenDefine.FunID_BlackMarket });
        RoleDataCenter.OnNewFunctionOpened(open);
        ServerReplies.Table<BlackMarketTemplateVODataCenter>(
            new BlackMarketTemplateVO { ID = 81, itemType = (int)EItemType.Silver, itemNum = 1000, coinType = (int)EItemType.Diamond, price = 50 },
            new BlackMarketTemplateVO { ID = 82, itemType = (int)EItemType.Silver, itemNum = 3000, coinType = (int)EItemType.Diamond, price = 120 });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.CombineShopPanel, true);
        UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", true);
        RoleDataCenter.isFightOverOpenBlackMarket = true;
        RoleDataCenter.CheckIsShowBlackMarket();
        ((UIBlackMarketOpenTipPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.BlackMarketOpenPromptPanel)).OnOpenBlackMarketBtnClick();
        GC_BlackMarketeer_List_Msg list = new GC_BlackMarketeer_List_Msg();
        list.BlackMarketeerInfoList.Add(new BlackMarketeerInfo { shopId = 81 });
        list.BlackMarketeerInfoList.Add(new BlackMarketeerInfo { shopId = 82 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_BlackMarketeer), NetMessageType.GC_BlackMarketeer_List, list.Write);
        CombineShopPanel shop = (CombineShopPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.CombineShopPanel);
        UISuperGrid grid = shop.mysteryShopPanel.shopItemGrid;
        Assert.Equal(2, grid.itemObjList.Count);
        UIMysteryShopItem row = grid.itemObjList[1].GetComponent<UIMysteryShopItem>();
        Assert.Equal("120", row.costNum.text);
        Assert.False(row.boughtObj.activeSelf);

        RoleDataCenter.roleInfoData.roleResBean.diamond = 100;
        row.OnButtonClick();
        Assert.True(UIPanelManagerLocal.instance.IsPanelOpen("City/MaterialOriginPanel"));
        Assert.Throws<System.InvalidOperationException>(() => ServerReplies.Sent(NetMessageType.CG_Buy_BlackMarketeer));
        UIPanelManagerLocal.instance.ClosePanel("City/MaterialOriginPanel", true);

        RoleDataCenter.roleInfoData.roleResBean.diamond = 120;
        row.OnButtonClick();
        CG_Buy_BlackMarketeer_Msg request = new CG_Buy_BlackMarketeer_Msg();
        request.Read(ServerReplies.Body(NetMessageType.CG_Buy_BlackMarketeer));
        Assert.Equal(82, request.shopId);
        GC_Buy_BlackMarketeer_Msg bought = new GC_Buy_BlackMarketeer_Msg { shopid = 82 };
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Buy_BlackMarketeer), NetMessageType.GC_Buy_BlackMarketeer, bought.Write);
        Assert.True(grid.itemObjList[1].GetComponent<UIMysteryShopItem>().boughtObj.activeSelf);
        Assert.False(grid.itemObjList[0].GetComponent<UIMysteryShopItem>().boughtObj.activeSelf);

        shop.mysteryShopPanel.tabCtrl.SelectTab(0);
        ServerReplies.Sent(NetMessageType.CG_Show_MysteryShop);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.CombineShopPanel);
    }

    // Job: the shop opened as the city's shop button opens it shows its first tab; a tap on the
    // tab row's discount cell sends the discount shop request; the offers of the reply are kept
    // and shown in the tab's slots, the slots past them hidden.
    [Fact]
    public void TheShopsDiscountTabShowsTheOffersItAskedFor()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        // The discount shop's red dot waits on a timer.
        FeatureRecruitTests.WithTimers();
        ServerReplies.Table<OnSaleShopTemplateVODataCenter>(
            new OnSaleShopTemplateVO { ID = 31, price = 120 },
            new OnSaleShopTemplateVO { ID = 32, price = 450 });

        UITotalShop panel = FeatureHeroTests.Open<UITotalShop>(UIPanelDefine.UITotalShop);
        UICamera.Click(panel.tabCtrl.cellList[1].gameObject);
        short serial = ServerReplies.Sent(NetMessageType.CG_Show_SpecialPriceShop);

        GC_Show_SpecialPriceShop_Msg reply = new GC_Show_SpecialPriceShop_Msg { feedback = BagDataCenter.FeedBackSuccess, shopType = 1, reFreshcdTime = 60000 };
        reply.specialPriceShopInfoList.Add(new SpecialPriceShopInfo { shopId = 31, count = 5 });
        reply.specialPriceShopInfoList.Add(new SpecialPriceShopInfo { shopId = 32, count = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_Show_SpecialPriceShop, reply.Write);

        UIPriceShopTab tab = (UIPriceShopTab)panel.tabs[1];
        Assert.True(tab.gameObject.activeSelf);
        Assert.False(panel.tabs[0].gameObject.activeSelf);
        Assert.Equal(new[] { "120", "450" }, new[] { tab.shopItemList[0].costNum.text, tab.shopItemList[1].costNum.text });
        Assert.False(tab.shopItemList[2].gameObject.activeSelf);

        // Closing the shop stops the tab's timed refresh of the offers.
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UITotalShop);
        Assert.False(tab.gameObject.activeSelf);
    }

    // Job: the gold panel asks for its claims on opening; the reply greys the paid claim that has
    // no uses left and keeps the free and the other paid claim usable.
    [Fact]
    public void TheGoldPanelsReplyGreysTheClaimWithNoUsesLeft()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 20, getGold1 = 100, getGold2 = 200, getGold3 = 300 });
        UIGoldMetallurgyPanel panel = FeatureHeroTests.Open<UIGoldMetallurgyPanel>(UIPanelDefine.SystemGoldMetallurgyPanel);
        try
        {
            GC_Show_Goldmetallurgy_Msg reply = new GC_Show_Goldmetallurgy_Msg { surplusTime = 0, domondTimes2 = 1, domondTimes3 = 0 };
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Goldmetallurgy), NetMessageType.GC_Show_Goldmetallurgy, reply.Write);

            Assert.True(panel.uiContents.activeSelf);
            Assert.False(panel.freeGoldBtn.GetComponent<UISprite>().gray);
            Assert.False(panel.diamondGoldBtn1.GetComponent<UISprite>().gray);
            Assert.True(panel.diamondGoldBtn2.GetComponent<UISprite>().gray);
            Assert.False(panel.diamondGoldBtn2.enabled);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.SystemGoldMetallurgyPanel);
        }
    }
}
