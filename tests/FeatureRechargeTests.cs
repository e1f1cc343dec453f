using UnityEngine;
using Xunit;

// Recharge and VIP (tests/FeatureRechargeTests.cs): the recharge button's request and the panel's
// VIP gift request are answered; the first-purchase record marks the package the recharge tab
// lists, and the VIP daily gift state is kept.
[Collection("Game")]
public class FeatureRechargeTests
{
    [Fact]
    public void FirstPurchaseReplyShowsInTheRechargeListAndTheVipGiftStateIsKept()
    {
        ServerReplies.Start();
        ChargeDataCenter.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        FeatureTaskTests.LoadRole(20);
        RoleDataCenter.roleInfoData.roleInfoBean.vipLv = 2;
        ServerReplies.Table<ChargeStatusTemplateVODataCenter>(new ChargeStatusTemplateVO { ID = 0 });
        ServerReplies.Table<ChargeTemplateVODataCenter>(
            new ChargeTemplateVO { ID = 1, platform = DownloadManager.AppId, statusID = 0, nameLangId = "Charge_60", firstGive = 60, notFirstGive = 6 },
            new ChargeTemplateVO { ID = 2, platform = DownloadManager.AppId, statusID = 0, vipLimit = 5 },
            new ChargeTemplateVO { ID = 3, platform = DownloadManager.AppId, statusID = 0, nameLangId = "Charge_300" });
        // The recharge button asks for the charge state, then opens the panel.
        ChargeCGMessage.CG_Open_Charge(true);
        short open = ServerReplies.Sent(NetMessageType.CG_Open_Charge);
        UIRechargePanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIRechargePanel) as UIRechargePanel;
        short gift = ServerReplies.Sent((ushort)P_CG_MessageID.SHOW_VIPDAILYGIFT);
        Assert.Equal("D_Function_recharge", panel.titleSprite.text);

        GC_Charge_First_Double_Msg bought = new GC_Charge_First_Double_Msg();
        bought.chargeFirstDoubleList.Add(new ChargeFirstDoubleInfo { chargeId = 0 });
        ServerReplies.Answer(open, NetMessageType.GC_Charge_First_Double, bought.Write);

        Assert.Single(ChargeDataCenter.GetFirstRechargeDoubleInfo());
        // The VIP-5 package is not offered at VIP 2; the bought one no longer shows its first bonus;
        // each row shows its own package.
        Assert.Equal(2, panel.rechargeTab.gridCharge.itemObjList.Count);
        RechargeItemCtrl item = panel.rechargeTab.gridCharge.itemObjList[0].GetComponent<RechargeItemCtrl>();
        Assert.True(item.rechargeItemData.isGet);
        Assert.False(item.objFirstRechargeTips.activeSelf);
        Assert.Equal("Charge_60", item.lblName.text);
        RechargeItemCtrl other = panel.rechargeTab.gridCharge.itemObjList[1].GetComponent<RechargeItemCtrl>();
        Assert.Equal(3, other.rechargeItemData.chargeTempVO.ID);
        Assert.Equal("Charge_300", other.lblName.text);

        GC_Show_VipDailyGift_Msg drawn = new GC_Show_VipDailyGift_Msg { isDraw = 1 };
        ServerReplies.Answer(gift, (short)P_GC_MessageID.GC_SHOW_VIPDAILYGIFT, drawn.Write);
        Assert.True(ChargeDataCenter.hasGetDailyVipGifBag);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIRechargePanel);
    }

    // Job: the recharge-back packets ask for their days; the reply shows a packet a day of the
    // event, with each reached day's diamonds, and the total.
    [Fact]
    public void TheRechargeBackPacketsShowEachDaysDiamonds()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        try
        {
            UIRedPacket_backmoney panel = FeatureHeroTests.Open<UIRedPacket_backmoney>(UIPanelDefine.UIRedPacket_backmoney);
            GC_GET_RECHARGE_GIFT_DATA_Msg days = new GC_GET_RECHARGE_GIFT_DATA_Msg { afterDay = 2, lastTime = 86400, day = 3 };
            days.beanList.Add(new RechargeGiftbean { day = 2, diamond = 200 });
            days.beanList.Add(new RechargeGiftbean { day = 1, diamond = 100 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_GET_RECHARGE_GIFT_DATA), NetMessageType.GC_GET_RECHARGE_GIFT_DATA, days.Write);
            Assert.Equal(new[] { "100", "200", "0" }, panel.AlldayList.FindAll(d => d.gameObject.activeSelf).ConvertAll(d => d.rewardNum.text).ToArray());
            Assert.Equal("300", panel.rewardLabel.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIRedPacket_backmoney, true);
        }
    }

    // Job: the level recommendation shows its level row's rewards in its reward icons.
    [Fact]
    public void TheLevelRecommendationShowsItsLevelsRewards()
    {
        ServerReplies.Start();
        FeatureTaskTests.LoadRole(20);
        ServerReplies.Table<LevelRecommendTemplateVODataCenter>(new LevelRecommendTemplateVO { level = 20, chargeID = 2,
            itemType = (int)EItemType.Diamond, itemNum = 100, itemType2 = (int)EItemType.Silver, itemNum2 = 5000 });
        try
        {
            UIOperationLevelRecommendedPanel panel = FeatureHeroTests.Open<UIOperationLevelRecommendedPanel>(UIPanelDefine.OperationLevelRecommendedPanel);
            Assert.Equal(new[] { "100", "5000" }, System.Array.ConvertAll(System.Array.FindAll(panel.iconCtrls, i => i.gameObject.activeSelf), i => i.lblNumber.text));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OperationLevelRecommendedPanel, true);
            ServerReplies.Table<LevelRecommendTemplateVODataCenter>();
        }
    }

    // Job: the first recharge panel shows the first recharge gift's contents.
    [Fact]
    public void TheFirstRechargePanelShowsTheGiftsContents()
    {
        ServerReplies.Start();
        DynamicDataCenter.RemoveAllData();
        int oldGift = StaticDataCenter.GetConstVO().firstRecharge;
        StaticDataCenter.GetConstVO().firstRecharge = 9001;
        ServerReplies.Table<ItemTemplateVODataCenter>(new ItemTemplateVO { itmeID = 9001, useID = 31 });
        ServerReplies.Table<giftTemplateVODataCenter>(new giftTemplateVO { giftID = 31, itmeType1 = (int)EItemType.Silver, itmeID1 = 1, number1 = 500 });
        try
        {
            UIFirstRechargePanel panel = FeatureHeroTests.Open<UIFirstRechargePanel>(UIPanelDefine.UIFirstRechargePanel);
            Assert.Equal("500", Assert.Single(panel.awardGrid.listAwardCtrl).IconCtrl.lblNumber.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIFirstRechargePanel, true);
            StaticDataCenter.GetConstVO().firstRecharge = oldGift;
            ServerReplies.Table<ItemTemplateVODataCenter>();
            ServerReplies.Table<giftTemplateVODataCenter>();
        }
    }
}
