/*
 * Drives the game's bag, equipment and ornament features end to end through ServerReplies. Each
 * test clears the data centers, fills the template tables it needs and calls a CG message sender.
 * It takes the serial of the request that went out and answers it with a GC message written
 * through its Write method. It then checks the data centers and the panels that opened. The tests
 * share static state (data centers, template tables, role gold and level), so each finally block
 * closes its panels and puts back what it changed. The Collection attribute places this class in
 * the "Game" collection, and xUnit does not run tests of one collection in parallel.
 */
using UnityEngine;
using Xunit;

// Jobs: equipment and ornaments (tests/FeatureEquipmentTests.cs): the bag's pieces that the
// server's replies hand the bag and ornament data centers, listed by the hero's equipment picker.
[Collection("Game")]
public class FeatureEquipmentTests
{
    /// <summary>
    /// Builds a HeroData whose template is also put in HeroTemplateVODataCenter, so the picker can
    /// look the hero up by id; 5001 is the server key and heroId the template id.
    /// </summary>
    static HeroData Hero(long key, int heroId)
    {
        // The picker puts first the pieces of the hero's stories (none here).
        HeroTemplateVO tmpl = new HeroTemplateVO { heroID = heroId, nameType = "hero_" + heroId, storyID = "" };
        ServerReplies.Table<HeroTemplateVODataCenter>(tmpl);
        // finishFateIds is an empty string rather than null, like the empty storyID, so the hero
        // has no finished fates to read.
        return new HeroData { heroTmpl = tmpl, heroServerData = new HeroAttributeBean { key = key, heroId = heroId, finishFateIds = "" } };
    }

    // Job: a composed piece of equipment comes back as a bag update; the bag keeps it and the
    // hero's equipment picker lists it for its slot.
    [Fact]
    public void AComposedEquipmentReachesTheBagAndTheEquipmentPickerListsIt()
    {
        // Start comes before the resets so every request sent below is recorded for Sent and Body.
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        // The helmet 3201 is there so the WUQI filter below has a piece of another slot to leave
        // out.
        ServerReplies.Table<EquipTemplateVODataCenter>(
            new EquipTemplateVO { equipID = 3101, nameID = "equip_3101", grade = 2, equipType = (int)EmEquipPosition.WUQI },
            new EquipTemplateVO { equipID = 3201, nameID = "equip_3201", grade = 2, equipType = (int)EmEquipPosition.TOUKUI });

        // The suit table is filled with no rows.
        ServerReplies.Table<SuitTemplateVODataCenter>();

        EquipCGMessage.CG_Compose_Equip(3101, 1);
        // Sent hands back the serial of the recorded compose request, and Answer pairs the reply
        // with it.
        short serial = ServerReplies.Sent(NetMessageType.CG_Compose_Equip);
        GC_UpDate_EquipBagInfo_List_Msg reply = new GC_UpDate_EquipBagInfo_List_Msg
        {
            feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Equip, statusType = BagDataCenter.UpdateAdd,
        };
        // Both pieces arrive in one add update: key 801 is the weapon at level 5 and key 802 the
        // helmet at level 2.
        reply.updateEquipBagList.Add(new EquipBagInfo { key = 801, equipId = 3101, lv = 5, count = 1 });
        reply.updateEquipBagList.Add(new EquipBagInfo { key = 802, equipId = 3201, lv = 2, count = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_UpDate_EquipBagInfo_List, reply.Write);

        // Only 801 comes back for WUQI, because 802's template has equipType TOUKUI.
        Assert.Equal(new long[] { 801 }, BagDataCenter.GetEquipsInBag(EmEquipPosition.WUQI).ConvertAll(e => e.equipBagInfo.key));

        HeroChooseEquimentPanel panel = FeatureHeroTests.Open<HeroChooseEquimentPanel>(
            UIPanelDefine.HeroChooseEquimentPanel, EmEquipPosition.WUQI, null, Hero(5001, 101));

        // The picker shows one row, and its label is built from lv 5 of piece 801, giving "Lv.5".
        Assert.Equal("Lv.5", Assert.Single(panel.gridEquip.itemObjList).GetComponent<EquipmentDetailedItemCtrl>().lblEnhanceLev.text);
    }

    // Job: the compound panel's first tab lists the weapons three lower pieces make; with seven
    // lower pieces in the bag, the player's pick and tap on compound send the two compounds they allow.
    [Fact]
    public void TheCompoundPanelSendsTheCompoundOfThePickedPiece()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        // 3102 is the piece made from 3101 (originalID 3101, and 3101's evolveID 3102), and each
        // compound costs spendMoney 500.
        ServerReplies.Table<EquipTemplateVODataCenter>(
            new EquipTemplateVO { equipID = 3101, nameID = "equip_3101", equipType = (int)EmEquipPosition.WUQI, evolveID = 3102, spendMoney = 500 },
            new EquipTemplateVO { equipID = 3102, nameID = "equip_3102", equipType = (int)EmEquipPosition.WUQI, originalID = 3101, order = 1 });
        GC_Show_EquipBagInfo_List_Msg bag = new GC_Show_EquipBagInfo_List_Msg { feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Equip };
        // The bag holds one stack of seven 3101s; three make one 3102, so at most 7 / 3 = 2
        // compounds.
        bag.showEquipBagList.Add(new EquipBagInfo { key = 801, equipId = 3101, lv = 1, count = 7 });
        BagDataCenter.ReceiveEquipInBag(bag);
        long oldGold = RoleDataCenter.roleInfoData.roleResBean.gold;
        // The gold is set to 5000, enough for ten compounds at 500, so the count of pieces and not
        // the gold sets the 2 sent; the old gold is put back in finally.
        RoleDataCenter.roleInfoData.roleResBean.gold = 5000;
        EquipCompoundPanel panel = FeatureHeroTests.Open<EquipCompoundPanel>(UIPanelDefine.EquipCompoundPanel);
        try
        {
            // The grid has a single row, the 3102 that 3101 makes, and the tap selects it.
            UICamera.Click(Assert.Single(panel.equipGrid.itemObjList));
            panel.CompoundClick();
            // The loop is run on by 1.1 seconds before the sent request is read.
            PlayerLoop.RunFrame(1.1f);

            // The compose body carries the lower piece's id first, then the count.
            MsgReader request = ServerReplies.Body(NetMessageType.CG_Compose_Equip);
            Assert.Equal(3101, request.readInt());
            Assert.Equal(2, request.readInt());
        }
        finally
        {
            // The cleanup closes the panel before it resets the data, so the open panel does not
            // read a cleared bag.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.EquipCompoundPanel);
            RoleDataCenter.roleInfoData.roleResBean.gold = oldGold;
            BagDataCenter.RemoveAllData();
            ServerReplies.Table<EquipTemplateVODataCenter>();
        }
    }

    // Job: an ornament taken off a hero comes back to the bag as an ornament update; the ornament
    // data center keeps it and the ornament bag lists it, but not the experience ornaments.
    [Fact]
    public void AnOrnamentTakenOffReachesTheOrnamentBagPanel()
    {
        ServerReplies.Start();
        OrnamentDataCenter.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        // 4201 is an ordinary ornament of type 5; 4701 has the experience type the bag leaves out.
        ServerReplies.Table<OrnamentsTemplateVODataCenter>(
            new OrnamentsTemplateVO { ornamentsID = 4201, nameID = "ornament_4201", grade = 3, equipType = 5 },
            new OrnamentsTemplateVO { ornamentsID = 4701, nameID = "ornament_exp", grade = 1, equipType = (int)EmEquipPosition.JINGYANSHIPING });
        // The level-up and refine tables are filled with no rows.
        ServerReplies.Table<OrnamentsUpTemplateVODataCenter>();
        ServerReplies.Table<OrnamentsRefineTemplateVODataCenter>();

        OrnamentCGMessage.CG_Unsnatch_Ornaments(5001, 901);
        short serial = ServerReplies.Sent(NetMessageType.CG_Unsnatch_Ornaments);
        GC_UpDate_OrnamentsInfo_List_Msg reply = new GC_UpDate_OrnamentsInfo_List_Msg { feedback = OrnamentDataCenter.FeedBackSuccess, statusType = OrnamentDataCenter.UpdateAdd };
        // The update adds ornament 901 at level 6 and the experience ornament 902 at level 1.
        reply.updateOrnamentsList.Add(new OrnamentsInfo { key = 901, itemId = 4201, lv = 6 });
        reply.updateOrnamentsList.Add(new OrnamentsInfo { key = 902, itemId = 4701, lv = 1 });
        ServerReplies.Answer(serial, NetMessageType.GC_UpDate_OrnamentsInfo_List, reply.Write);

        // The data center keeps 901 under its key, so GetShiPingByKey finds it.
        Assert.Equal(901, OrnamentDataCenter.GetShiPingByKey(901).OrnamentBagInfo.key);

        UIOrnamentBagPanel panel = FeatureHeroTests.Open<UIOrnamentBagPanel>(UIPanelDefine.OrnamentBagPanel);

        // Only one row shows, 901's "Lv.6", because 902 is an experience ornament.
        Assert.Equal("Lv.6", Assert.Single(panel.grid.itemObjList).GetComponent<OrnamentDetailedItemCtrl>().lblLevel.text);
        // With a row showing, the empty-bag object stays hidden.
        Assert.False(panel.emptyObj.activeSelf);
    }

    // Job: the bag open on its equipment tab follows the bag's replies: a piece added by the
    // server shows without a tap; the third cell of its tab row opens the fragment tab.
    [Fact]
    public void TheOpenBagFollowsTheBagsRepliesOnItsThreeTabs()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<EquipTemplateVODataCenter>(new EquipTemplateVO { equipID = 3101, nameID = "equip_3101", grade = 2, equipType = (int)EmEquipPosition.WUQI });
        ServerReplies.Table<SuitTemplateVODataCenter>();
        UIBagPanel panel = FeatureHeroTests.Open<UIBagPanel>(UIPanelDefine.BagPanel);
        try
        {
            // The equipment tab starts empty, since the bag was cleared before the panel opened.
            Assert.Empty(panel.itemGrid.itemObjList);
            EquipCGMessage.CG_Compose_Equip(3101, 1);
            GC_UpDate_EquipBagInfo_List_Msg reply = new GC_UpDate_EquipBagInfo_List_Msg
            {
                feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Equip, statusType = BagDataCenter.UpdateAdd,
            };
            reply.updateEquipBagList.Add(new EquipBagInfo { key = 801, equipId = 3101, lv = 5, count = 1 });
            // The update is answered while the bag is already open, so the row below comes from
            // the panel reacting to the reply and not from a reopen.
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Compose_Equip), NetMessageType.GC_UpDate_EquipBagInfo_List, reply.Write);

            // One row shows with no tap or refresh call.
            Assert.Single(panel.itemGrid.itemObjList);

            UICamera.Click(panel.tabCtrl.cellList[UIBagPanel.TAB_FRAGMENT].gameObject);

            Assert.Equal(UIBagPanel.TAB_FRAGMENT, panel.tabCtrl.curSelect);
            // The bag has no fragments, so after the switch the grid is empty.
            Assert.Empty(panel.itemGrid.itemObjList);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BagPanel);
            BagDataCenter.RemoveAllData();
            ServerReplies.Table<EquipTemplateVODataCenter>();
        }
    }

    // Job: the equipment list (the city's equipment button) lists the bag's pieces in the bag's
    // order; a piece's strengthen opens the enhance panel on that piece, whose strengthen plays
    // the level gain.
    [Fact]
    public void TheEquipmentListShowsTheBagsPiecesAndAPiecesStrengthenOpensItsEnhance()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<EquipTemplateVODataCenter>(
            new EquipTemplateVO { equipID = 3101, nameID = "equip_3101", grade = 2, equipType = (int)EmEquipPosition.WUQI },
            new EquipTemplateVO { equipID = 3201, nameID = "equip_3201", grade = 1, equipType = (int)EmEquipPosition.TOUKUI });
        ServerReplies.Table<SuitTemplateVODataCenter>();
        // Function 11 is marked open through the role's open-function handler before the list
        // panel opens.
        GC_Update_OpenFunction_Msg open = new GC_Update_OpenFunction_Msg();
        open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = 11 });
        RoleDataCenter.OnNewFunctionOpened(open);
        EquipListPanel panel = FeatureHeroTests.Open<EquipListPanel>("City/EquipListPanel");
        try
        {
            BagInfoCGMessage.CG_Show_BagInfo_List(BagDataCenter.Equip);
            GC_Show_EquipBagInfo_List_Msg bag = new GC_Show_EquipBagInfo_List_Msg { feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Equip };
            // The push lists 802 before 801.
            bag.showEquipBagList.Add(new EquipBagInfo { key = 802, equipId = 3201, lv = 2, count = 1 });
            bag.showEquipBagList.Add(new EquipBagInfo { key = 801, equipId = 3101, lv = 5, count = 1 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_BagInfo_List), NetMessageType.GC_Show_EquipBagInfo_List, bag.Write);

            EquipListItemCtrl first = panel.grid.itemObjList[0].GetComponent<EquipListItemCtrl>();
            // The grid still shows 801 (Lv.5) before 802 (Lv.2), so the row order comes from the
            // bag and not from the reply's order.
            Assert.Equal(new[] { "Lv.5", "Lv.2" }, panel.grid.itemObjList.ConvertAll(o => o.GetComponent<EquipListItemCtrl>().lblLevel.text));
            first.OnBtnStrengthClicked();
            // One frame is run so the enhance panel opened by the strengthen tap is up before it
            // is read.
            PlayerLoop.RunFrame();

            // The enhance panel is reached through its static instance, and its attribute page
            // shows the piece's name.
            UIEquipEnhanceAttPanel att = UIEquipEnhanceAndRefiningPanel.instance.enquipAttPanel;
            Assert.Contains("equip_3101", att.lblEquipAndHeroName.text);

            // The strengthen's bag update plays the level gain; the bag's push after it leaves it showing.
            att.OnStrengthenBtnClicked();
            // A modify update raises piece 801 from level 5 to 6.
            GC_UpDate_EquipBagInfo_List_Msg up = new GC_UpDate_EquipBagInfo_List_Msg { feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Equip, statusType = BagDataCenter.UpdateModify };
            up.updateEquipBagList.Add(new EquipBagInfo { key = 801, equipId = 3101, lv = 6, count = 1 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Streng_Equip), NetMessageType.GC_UpDate_EquipBagInfo_List, up.Write);
            Assert.True(att.attAnimation.LvLabel.gameObject.activeSelf);
            // The label shows the gain 6 − 5 as "+ 1".
            Assert.Equal("+ 1", att.attAnimation.LvLabel.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.EquipEnhanceAndRefiningPanel);
            UIPanelManagerLocal.instance.ClosePanel("City/EquipListPanel");
            BagDataCenter.RemoveAllData();
            ServerReplies.Table<EquipTemplateVODataCenter>();
        }
    }

    /// <summary>Opens the bag, answers a bag request with these items and taps the first on the
    /// item tab.</summary>
    static UIBagPanel BagWithItem(params ItemBagInfo[] items)
    {
        UIBagPanel panel = FeatureHeroTests.Open<UIBagPanel>(UIPanelDefine.BagPanel);
        // The bag request goes out after the panel is open, so the panel receives the item list
        // reply.
        BagInfoCGMessage.CG_Show_BagInfo_List(BagDataCenter.Item);
        GC_Show_ItemBagInfo_List_Msg bag = new GC_Show_ItemBagInfo_List_Msg { feedback = BagDataCenter.FeedBackSuccess, bagType = BagDataCenter.Item };
        bag.showItemBagList.AddRange(items);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_BagInfo_List), NetMessageType.GC_Show_ItemBagInfo_List, bag.Write);
        // The item tab is selected before the first row is tapped, so that row is an item from the
        // reply and not equipment.
        UICamera.Click(panel.tabCtrl.cellList[UIBagPanel.TAB_ITEM].gameObject);
        UICamera.Click(panel.itemGrid.itemObjList[0]);
        return panel;
    }

    // Job: an item's sell in the bag's detail opens the sale of a count, up to the count owned,
    // with what it sells for; the confirm sends the batch sale of that count of the item.
    [Fact]
    public void TheBagsSellSendsTheBatchSaleOfTheChosenCount()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        // The item can be sold (isSale 1) for recyclingPrice 30 each; itmeID is the template's own
        // field name.
        ServerReplies.Table<ItemTemplateVODataCenter>(new ItemTemplateVO { itmeID = 1001, nameID = "item_1001", isSale = 1, recyclingPrice = 30 });
        // Two of item 1001 are owned under key 9001.
        UIBagPanel panel = BagWithItem(new ItemBagInfo { key = 9001, itemId = 1001, count = 2 });
        try
        {
            panel.detailTab.OnSellClick();
            UIBagMulSell sell = (UIBagMulSell)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.BagMulSell);
            sell.OnAddClick();
            sell.OnAddClick();
            // After the two adds the sale stands at 2, the count owned, and 2 × 30 = 60.
            Assert.Equal(new[] { "2", "60" }, new[] { sell.numberLabel.text, sell.costNum.text });
            sell.OnConfirmClick();

            MsgReader request = ServerReplies.Body(NetMessageType.CG_BatchSell_BagInfo);
            // The batch sale body starts with the number of entries, here 1, followed by each
            // entry as a SellBagInfo.
            Assert.Equal(1, request.readInt());
            SellBagInfo sold = new SellBagInfo();
            sold.Read(request);
            Assert.Equal((9001L, 2), (sold.key, sold.count));
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BagMulSell);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BagPanel);
            BagDataCenter.RemoveAllData();
            ServerReplies.Table<ItemTemplateVODataCenter>();
        }
    }

    // Job: a synthesis item's use in the bag, with its synthetic count owned, opens the synthesis
    // showing the item it makes and its cost; the confirm uses the item.
    [Fact]
    public void TheBagsUseOfASynthesisItemShowsWhatItMakesAndUsesIt()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        DynamicDataCenter.RemoveAllData();
        // Three of 1101 (synthetic 3) make one 1102 (syntheticID).
        ServerReplies.Table<ItemTemplateVODataCenter>(
            new ItemTemplateVO { itmeID = 1101, nameID = "item_1101", type = (int)ItemTypeEnum.Synthese, use = 1, synthetic = 3, syntheticID = 1102 },
            new ItemTemplateVO { itmeID = 1102, nameID = "item_1102" });
        // Exactly the three needed are owned, so the cost reads "3/3".
        UIBagPanel panel = BagWithItem(new ItemBagInfo { key = 9101, itemId = 1101, count = 3 });
        try
        {
            panel.detailTab.onUseClick();
            UISynthesePanel synthese = (UISynthesePanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.UISynthesePanel);
            // The name shown is the made item's, 1102, not the one used.
            Assert.EndsWith("item_1102[-]", synthese.nameLabel.text);
            Assert.Equal("3/3", synthese.costLabel.text);
            synthese.OnConfirmClick();

            MsgReader request = ServerReplies.Body(NetMessageType.CG_UseItem_BagInfo);
            // The use body carries the bag key 9101 and then the count 1.
            Assert.Equal(9101, request.readLong());
            Assert.Equal(1, request.readInt());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UISynthesePanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BagPanel);
            BagDataCenter.RemoveAllData();
            ServerReplies.Table<ItemTemplateVODataCenter>();
        }
    }

    // Job: the hero fragments of the server's list show on the bag's fragment tab beside the
    // equipment fragments; a fragment's use with one set owned composes its hero.
    [Fact]
    public void TheBagsFragmentTabListsHeroFragmentsAndComposesOne()
    {
        ServerReplies.Start();
        BagDataCenter.RemoveAllData();
        // The hero data center is cleared too, since composing a fragment sets its compounded hero
        // id.
        HeroDataCenter.Clear();
        DynamicDataCenter.RemoveAllData();
        // Fragment 10300 needs synthesis 20 to compose its hero.
        ServerReplies.Table<HeroFragmentTemplateVODataCenter>(new HeroFragmentTemplateVO { heroID = 10300, nameID = "fragment_10300", synthesis = 20 });
        UIBagPanel panel = FeatureHeroTests.Open<UIBagPanel>(UIPanelDefine.BagPanel);
        try
        {
            // The fragment tab is opened before the fragment list is requested, so the reply fills
            // the tab that is showing.
            UICamera.Click(panel.tabCtrl.cellList[UIBagPanel.TAB_FRAGMENT].gameObject);
            HeronewCGMessage.CG_HeroFragment_ShowList();
            GC_HeroFragment_ShowList_Msg list = new GC_HeroFragment_ShowList_Msg { feedback = BagDataCenter.FeedBackSuccess };
            // The server lists 25 fragments, one full set of 20.
            list.showHeroFragmentList.Add(new HeroFragmentMsgBean { key = 7001, heroFragmentId = 10300, count = 25 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_HeroFragment_ShowList), NetMessageType.GC_HeroFragment_ShowList, list.Write);

            UICamera.Click(Assert.Single(panel.itemGrid.itemObjList));
            Assert.EndsWith("fragment_10300[-]", panel.detailTab.nameLable.text);
            panel.detailTab.onUseClick();

            MsgReader request = ServerReplies.Body(NetMessageType.CG_Compose_HeroInfo);
            // The compose body carries a count 1 and then the fragment's key 7001.
            Assert.Equal(1, request.readInt());
            Assert.Equal(7001, request.readLong());
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.BagPanel);
            // The compounded hero id is reset before Clear, so no later test sees this compose.
            HeroDataCenter.compoundedHeroId = 0;
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroFragmentTemplateVODataCenter>();
        }
    }

    // Job: the ornament enhance page's auto-add fills its material slots with the low-grade
    // ornaments off heroes; the enhance then sends the target and those materials.
    [Fact]
    public void TheOrnamentEnhanceSendsTheAutoAddedMaterials()
    {
        ServerReplies.Start();
        OrnamentDataCenter.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        // 4101 (grade 3) is the ornament to enhance, and 4102 (grade 1) is the low-grade one
        // auto-add can pick.
        ServerReplies.Table<OrnamentsTemplateVODataCenter>(
            new OrnamentsTemplateVO { ornamentsID = 4101, nameID = "orn_4101", grade = 3, equipType = 1 },
            new OrnamentsTemplateVO { ornamentsID = 4102, nameID = "orn_4102", grade = 1, equipType = 2 });
        // The up table has one row for grade 3 at level 2 with exp 10.
        ServerReplies.Table<OrnamentsUpTemplateVODataCenter>(new OrnamentsUpTemplateVO { ID = 302, grade = 3, lv = 2, exp = 10, LimitLv = 1 });
        ServerReplies.Table<OrnamentsRefineTemplateVODataCenter>();
        OrnamentCGMessage.CG_Unsnatch_Ornaments(5001, 601);
        GC_UpDate_OrnamentsInfo_List_Msg reply = new GC_UpDate_OrnamentsInfo_List_Msg { feedback = OrnamentDataCenter.FeedBackSuccess, statusType = OrnamentDataCenter.UpdateAdd };
        reply.updateOrnamentsList.Add(new OrnamentsInfo { key = 601, itemId = 4101, lv = 1 });
        reply.updateOrnamentsList.Add(new OrnamentsInfo { key = 602, itemId = 4102, lv = 1 });
        // Both ornaments come back to the bag from hero 5001 through one add update.
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Unsnatch_Ornaments), NetMessageType.GC_UpDate_OrnamentsInfo_List, reply.Write);
        constantTemplateVO constant = StaticDataCenter.GetConstVO();
        int upperLimit = constant.upperLimit;
        // The constant's upperLimit and the role level are both set to 10 and saved first; finally
        // puts them back.
        constant.upperLimit = 10;
        var lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        try
        {
            // The enhance page opens on ornament 601 with a second argument of 0.
            OrnamentStrengthPanel page = FeatureHeroTests.Open<OrnamentStrengthAndRefiningPanel>(UIPanelDefine.OrnamentStrengthAndRefiningPanel,
                OrnamentDataCenter.GetShiPingByKey(601), 0).strengthPanel;
            // Auto-add fills the material slots with 602, the only bag ornament besides the target
            // 601.
            page.OnAutoAddClicked();
            page.OnQiangHuaClicked();
            // The enhance is sent only after DelaySendMsgToServerTime, so that much time and then
            // one more frame are run before the body is read.
            PlayerLoop.RunFrame(OrnamentStrengthPanel.DelaySendMsgToServerTime);
            PlayerLoop.RunFrame();

            MsgReader sent = ServerReplies.Body(NetMessageType.CG_Streng_Ornaments);
            // The body carries the target key 601, the material count 1, then the material key
            // 602.
            Assert.Equal(601, sent.readLong());
            Assert.Equal(1, sent.readInt());
            Assert.Equal(602, sent.readLong());
        }
        finally
        {
            constant.upperLimit = upperLimit;
            RoleDataCenter.roleInfoData.roleInfoBean.lv = lv;
            // The panel is closed and the ornament data and both ornament tables are cleared after
            // the constant and role level are back.
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.OrnamentStrengthAndRefiningPanel);
            OrnamentDataCenter.RemoveAllDatas();
            ServerReplies.Table<OrnamentsTemplateVODataCenter>();
            ServerReplies.Table<OrnamentsUpTemplateVODataCenter>();
        }
    }
}
