using UnityEngine;
using Xunit;

// Job: shops (tests/FeatureShopTests.cs): the shop's discount tab asks for its offers when it
// opens; the reply is kept for the tab and fills its offer slots.
[Collection("Game")]
public class FeatureShopTests
{
    // Job: the shop opened on its discount tab sends the discount shop request; the offers of the
    // reply are kept and shown in the tab's slots, the slots past them hidden.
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

        UITotalShop panel = FeatureHeroTests.Open<UITotalShop>(UIPanelDefine.UITotalShop, 1);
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
}
