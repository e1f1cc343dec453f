using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs: the hero screens show the heroes the server's replies hand the hero data center
// (tests/FeatureHeroTests.cs).
[Collection("Game")]
public class FeatureHeroTests
{
    /// <summary>Opens a panel through the panel manager and runs a frame.</summary>
    internal static T Open<T>(string panelID, params object[] args) where T : UIPanelCtrlBase
    {
        T panel = (T)UIPanelManagerLocal.instance.OpenPanel(panelID, args);
        PlayerLoop.RunFrame();
        return panel;
    }

    /// <summary>A hero's level-up request (hero 5001) answered with the hero list of these heroes.</summary>
    internal static void LevelUpAnsweredWith(params HeroAttributeBean[] heroes)
    {
        ServerReplies.Table<formulaTemplateVODataCenter>();
        // The formation's red dot reads the open slots of the role's level.
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 10, pvpPlayer = 4 });
        HeroDataCenter.EatDrug(5001, false);
        GC_HeroDetailedList_Show_Msg reply = new GC_HeroDetailedList_Show_Msg();
        reply.showHeroDetailedList.AddRange(heroes);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_LevelUp_HeroInfo), NetMessageType.GC_HeroDetailedList_Show, reply.Write);
    }

    // Job: a hero's level-up request is answered with the hero list; the data center keeps the
    // heroes and the hero panel lists them.
    [Fact]
    public void TheHeroListReplyFillsTheDataCenterAndTheHeroPanelListsIt()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 },
            new HeroTemplateVO { heroID = 102, nameType = "hero_102", star = 4 });

        LevelUpAnsweredWith(new HeroAttributeBean { key = 5001, heroId = 101, lv = 7, fightPower = 300, finishFateIds = "" },
            new HeroAttributeBean { key = 5002, heroId = 102, lv = 3, fightPower = 900, finishFateIds = "" });

        Assert.Equal(7, (int)HeroDataCenter.GetHeroDataByHeroKey(5001).heroServerData.lv);
        Assert.Equal(2, HeroDataCenter.GetHeroListCount());

        UIHeroPanel panel = Open<UIHeroPanel>(UIPanelDefine.HeroPanel);

        Assert.Equal(2, panel.heroListGrid.itemObjList.Count);
        HeroListItemCtrl first = panel.heroListGrid.itemObjList[0].GetComponent<HeroListItemCtrl>();
        Assert.Equal("3", first.labelLevel.text);
        Assert.Equal("900", first.powerValue.text);
    }

    // Job: a hero list longer than its rows scrolls: a swipe on the list brings up the last hero's
    // row, and a tap on that row opens that hero's info panel, as a tap on the first row does.
    [Fact]
    public void ASwipeOnTheHeroListShowsTheLastHeroWhoseTapOpensIt()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 });
        HeroAttributeBean[] heroes = new HeroAttributeBean[8];
        for (int i = 0; i < heroes.Length; i++)
            heroes[i] = new HeroAttributeBean { key = 5001 + i, heroId = 101, lv = 1, fightPower = 900 - 100 * i, finishFateIds = "" };
        LevelUpAnsweredWith(heroes);
        UIHeroPanel panel = Open<UIHeroPanel>(UIPanelDefine.HeroPanel);
        long lastKey = HeroDataCenter.GetHeroData()[7].heroServerData.key;
        Assert.True(panel.heroListGrid.itemObjList.Count < 8);

        UICamera.Drag(panel.heroListGrid.gameObject, new Vector2(0, 2000));
        PlayerLoop.RunFrame(1f);
        GameObject row = panel.heroListGrid.itemObjList.Find(o => o.GetComponent<HeroListItemCtrl>().data.heroServerData.key == lastKey);
        Assert.NotNull(row);
        UICamera.Click(row);

        Assert.Equal(lastKey, UIHeroInfoPanel.instance.GetCurHeroKey());
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroInfoPanel);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroPanel);
    }

    // Job: the creation array (the hero panel's handbook button) opens on the catalogue; its
    // compound tab lists the recipes and turns their red points on.
    [Fact]
    public void TheCreationArraysCompoundTabTurnsItsRecipesOn()
    {
        ServerReplies.Start();
        ServerReplies.Table<formulaTemplateVODataCenter>();
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 10, pvpPlayer = 4 });
        UIHeroPanel heroes = Open<UIHeroPanel>(UIPanelDefine.HeroPanel);
        heroes.OnClickHandBookBtn();
        HeroCompoundPanel panel = (HeroCompoundPanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.heroCompoundPanel);
        try
        {
            Assert.Equal((int)EnumCompoundPanelFunc.FuncHandBook, panel.funcTabCtrl.curSelect);
            UICamera.Click(panel.funcTabCtrl.cellList[(int)EnumCompoundPanelFunc.FuncCompound].gameObject);
            Assert.True(Singleton<UIRedPointHeroCompoundManager>.Instance.HeroCompoundRedPointOffOn);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.heroCompoundPanel);
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroPanel);
            Singleton<UIRedPointHeroCompoundManager>.Instance.HeroCompoundRedPointOffOn = false;
        }
    }

    // Job: a hero composed from fragments comes back in the hero list; the compose panel opens and,
    // its card effect played, shows the new hero's card.
    [Fact]
    public void AComposedHeroShowsOnTheComposePanelsCard()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        FeatureRecruitTests.WithTimers();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 103, nameType = "hero_103", star = 3 });
        // A role past the first guide steps, which show no new hero.
        GC_Load_Newguide_Msg oldGuide = BeginnersGuideLogic.guideData;
        BeginnersGuideLogic.guideData = new GC_Load_Newguide_Msg { step = 200 };

        HeroDataCenter.CompoundHero(10300, 7001, 1);
        GC_HeroDetailedList_Show_Msg reply = new GC_HeroDetailedList_Show_Msg();
        reply.showHeroDetailedList.Add(new HeroAttributeBean { key = 5003, heroId = 103, lv = 1, finishFateIds = "" });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Compose_HeroInfo), NetMessageType.GC_HeroDetailedList_Show, reply.Write);
        UIHeroComposePanel panel = (UIHeroComposePanel)UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.UIHeroComposePanel);
        try
        {
            PlayerLoop.RunFrame(0.3f);
            Assert.True(panel.heroGo.activeSelf);
            Assert.EndsWith("hero_103[-]", panel.heroGo.GetComponent<UIRecruitShowHero>().namelabel.text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIHeroComposePanel);
            HeroDataCenter.compoundedHeroId = 0;
            BeginnersGuideLogic.guideData = oldGuide;
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: a hero's advance opens the result panel with the old and new hero; its counters end on
    // the new values once the panel's own animation callback has run.
    [Fact]
    public void TheAdvanceResultPanelCountsUpToTheNewLevel()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 });
        ServerReplies.Table<heroLimitTemplateVODataCenter>();
        HeroAdvanceSuccessPanel panel = Open<HeroAdvanceSuccessPanel>(UIPanelDefine.HeroAdvanceSuccessPanel,
            new HeroAttributeBean { key = 5001, heroId = 101, lv = 3, finishFateIds = "" },
            new HeroAttributeBean { key = 5001, heroId = 101, lv = 4, finishFateIds = "" });

        Assert.Equal("3", panel.labelLevel.text);
        Assert.Equal(4, (int)panel.labelLevelTo.numValue);
    }

    // Job: the hero info panel opened on a hero shows its attribute page; a tap on the equipment
    // tab goes through the panel's tab gate, and the attribute page keeps only its left side.
    [Fact]
    public void ATapOnTheHeroInfoTabRowReachesThePanel()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 });
        HeroListReply(new HeroAttributeBean { key = 5001, heroId = 101, lv = 7, finishFateIds = "" });
        UIHeroInfoPanel panel = Open<UIHeroInfoPanel>(UIPanelDefine.HeroInfoPanel, UIHeroInfoPanel.TAB_INDEX_ATTRIBUTE_PAGE, 5001L);
        Assert.True(panel.attributePage.rightGroup.activeSelf);

        UICamera.Click(panel.tabCtrl.cellList[UIHeroInfoPanel.TAB_INDEX_EQUIPMENT_PAGE].gameObject);

        Assert.False(panel.attributePage.rightGroup.activeSelf);
        Assert.True(panel.attributePage.gameObject.activeSelf);
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroInfoPanel);
    }

    /// <summary>Answers a level-up request with these heroes (the formation's red dot reads the
    /// open slots of the role's level).</summary>
    internal static void HeroListReply(params HeroAttributeBean[] heroes)
    {
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = RoleDataCenter.roleInfoData.roleInfoBean.lv, pvpPlayer = 4 });
        HeroDataCenter.EatDrug(heroes[0].key, false);
        GC_HeroDetailedList_Show_Msg reply = new GC_HeroDetailedList_Show_Msg();
        reply.showHeroDetailedList.AddRange(heroes);
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_LevelUp_HeroInfo), NetMessageType.GC_HeroDetailedList_Show, reply.Write);
    }

    // Job: a hero's level-up reply comes while its info panel is open; the panel's stat-change
    // animation plays, the data centre keeps the new level and the panel's power counter rolls
    // to the new power.
    [Fact]
    public void TheLevelUpReplyReachesTheOpenHeroInfoPanel()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 });
        HeroListReply(new HeroAttributeBean { key = 5001, heroId = 101, lv = 7, fightPower = 300, finishFateIds = "" });
        // The hero's skill row: the attribute page sets its three PvE and three PvP skill slots.
        ServerReplies.Table<HeroSkillTemplateVODataCenter>(new HeroSkillTemplateVO { heroID = 101 });
        try
        {
            UIHeroInfoPanel panel = Open<UIHeroInfoPanel>(UIPanelDefine.HeroInfoPanel, UIHeroInfoPanel.TAB_INDEX_ATTRIBUTE_PAGE, 5001L);
            HeroListReply(new HeroAttributeBean { key = 5001, heroId = 101, lv = 8, fightPower = 350, attack = 80, finishFateIds = "" });
            for (int i = 0; i < 40; i++) PlayerLoop.RunFrame();

            Assert.Equal(8, (int)HeroDataCenter.GetHeroDataByHeroKey(5001).heroServerData.lv);
            Assert.Equal("350", panel.attributePage.powerValue.GetComponent<UILabel>().text);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroInfoPanel);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
            ServerReplies.Table<HeroSkillTemplateVODataCenter>();
        }
    }

    // Job: a hero's star-up opens the result panel with the old and the new hero, each portrait
    // showing its star grade.
    [Fact]
    public void TheStarUpResultPanelShowsTheNewStarGrade()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3 },
            new HeroTemplateVO { heroID = 201, nameType = "hero_101", star = 4 });
        ServerReplies.Table<heroLimitTemplateVODataCenter>();
        try
        {
            HeroUpgradeSucessPanel panel = Open<HeroUpgradeSucessPanel>(UIPanelDefine.HeroUpgradeSuccessPanel,
                new HeroAttributeBean { key = 5001, heroId = 101, lv = 10, finishFateIds = "" },
                new HeroAttributeBean { key = 5001, heroId = 201, lv = 10, finishFateIds = "" }, null);

            Assert.Equal("herostar_04", panel.newHeroPortrait.heroStar.stars[0].GetComponent<UISprite>().spriteName);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.HeroUpgradeSuccessPanel);
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the hero split page's auto-add puts the heroes below the split star into its slots, and
    // the split asks the server what they give.
    [Fact]
    public void TheHeroSplitFillsItsSlotsAndAsksWhatTheyGive()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 103, nameType = "hero_103", star = 3 });
        HeroListReply(new HeroAttributeBean { key = 5003, heroId = 103, lv = 1, finishFateIds = "" });
        constantTemplateVO constant = constantTemplateVODataCenter.GetTemplateVO(1);
        int star = constant.resolveHeroStar;
        constant.resolveHeroStar = 4;
        try
        {
            UIRetrieveHeroSplitPanel page = Open<UIRetrievePanel>(UIPanelDefine.UIRetrievePanel).heroPanel;
            page.OnAddBtnClick();
            Assert.Equal(5003, page.useList[0].itemInfo.key);

            page.OnDoBtnClick();

            ServerReplies.Sent(NetMessageType.CG_Smelter_Show_Decompose);
        }
        finally
        {
            constant.resolveHeroStar = star;
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIRetrievePanel);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the awakening's material picker lists the owned heroes of the grade asked for, each row
    // showing its hero and ticked when the hero is already picked.
    [Fact]
    public void TheAwakeningMaterialPickerListsTheHeroesOfTheGrade()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<formulaTemplateVODataCenter>();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 103, nameType = "hero_103", star = 3 },
            new HeroTemplateVO { heroID = 104, nameType = "hero_104", star = 4 });
        HeroListReply(new HeroAttributeBean { key = 5003, heroId = 103, lv = 6, fightPower = 420, finishFateIds = "" },
            new HeroAttributeBean { key = 5004, heroId = 104, lv = 1, finishFateIds = "" });
        try
        {
            List<RewardItemData> picked = new List<RewardItemData> { new RewardItemData { rewardId = 103, rewardKind = 11 } };
            UIAwakeChoosePanel panel = Open<UIAwakeChoosePanel>(UIPanelDefine.UIAwakeChoosePanel, 3, picked, 1, new List<int>());

            UIAwakeChooseHeroItemCtrl row = Assert.Single(panel.heroListGrid.itemObjList).GetComponent<UIAwakeChooseHeroItemCtrl>();
            Assert.Equal("LV.6", row.labelLevel.text);
            Assert.Equal("420", row.powerValue.text);
            Assert.True(row.checkToggle.value);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIAwakeChoosePanel);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the awakening's material picker refuses a tick on a hero whose fragment (hero id times
    // 100, here kind 10) is already picked, so the two are not spent together.
    [Fact]
    public void TheAwakeningMaterialPickerRefusesAHeroWhoseFragmentIsPicked()
    {
        ServerReplies.Start();
        HeroDataCenter.Clear();
        DynamicDataCenter.RemoveAllData();
        ServerReplies.Table<formulaTemplateVODataCenter>();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 103, nameType = "hero_103", star = 3 });
        HeroListReply(new HeroAttributeBean { key = 5003, heroId = 103, lv = 6, finishFateIds = "" });
        try
        {
            List<RewardItemData> picked = new List<RewardItemData> { new RewardItemData { rewardId = 10300, rewardKind = 10 } };
            UIAwakeChoosePanel panel = Open<UIAwakeChoosePanel>(UIPanelDefine.UIAwakeChoosePanel, 3, picked, 2, new List<int>());
            UIAwakeChooseHeroItemCtrl row = Assert.Single(panel.heroListGrid.itemObjList).GetComponent<UIAwakeChooseHeroItemCtrl>();
            row.checkToggle.value = true;
            row.OnCheckBtnClick();

            Assert.Single(picked);
            Assert.False(row.checkToggle.value);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.UIAwakeChoosePanel);
            HeroDataCenter.Clear();
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: the portrait picker sends the owned hero a tap picks and closes; so too for a tap on the
    // fourth hero after the first was picked on an earlier open.
    [Fact]
    public void ThePortraitPickerSendsTheFourthHeroAfterAPickOfTheFirst()
    {
        ServerReplies.Start();
        GameServerVO oldServer = LevelManagerLogin.curSlectedGameServer;
        LevelManagerLogin.curSlectedGameServer = new GameServerVO { serverID = 1 };
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, piture = 11, star = 4, isPlayerOwn = 1 },
            new HeroTemplateVO { heroID = 102, piture = 12, star = 3, isPlayerOwn = 1 }, new HeroTemplateVO { heroID = 103, piture = 13, star = 2, isPlayerOwn = 1 },
            new HeroTemplateVO { heroID = 104, piture = 14, star = 1, isPlayerOwn = 1 });
        HeronewCGMessage.CG_Show_Obtain_HeroIds();
        GC_Show_Obtain_HeroIds_Msg owned = new GC_Show_Obtain_HeroIds_Msg();
        owned.heroIdList.AddRange(new[] { 101, 102, 103, 104 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_Obtain_HeroIds), NetMessageType.GC_Show_Obtain_HeroIds, owned.Write);
        try
        {
            UIChangeIconPanel panel = Open<UIChangeIconPanel>(UIPanelDefine.ChangeIconPanel);
            UICamera.Click(panel.heroListGrid.itemObjList.Find(o => o.GetComponent<HeroIconItemCtrl>().nDataIndex == 0));
            Open<UIChangeIconPanel>(UIPanelDefine.ChangeIconPanel);
            UICamera.Drag(panel.heroListGrid.gameObject, new Vector2(0, 2000));
            PlayerLoop.RunFrame();
            HeroIconItemCtrl fourth = panel.heroListGrid.itemObjList.Find(o => o.GetComponent<HeroIconItemCtrl>().nDataIndex == 3).GetComponent<HeroIconItemCtrl>();
            UICamera.Click(fourth.gameObject);

            Assert.Equal(fourth.heroData.heroPic, ServerReplies.Body(NetMessageType.CG_Change_HeadIcon).readInt());
            Assert.False(panel.isUIActive);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ChangeIconPanel);
            PlayerPreferEntries.setAlreadyHadHeadIcon(string.Empty);
            PlayerPrefs.DeleteKey("MyIcon");
            Main.myIcon = 0;
            LevelManagerLogin.curSlectedGameServer = oldServer;
            ServerReplies.Table<HeroTemplateVODataCenter>();
        }
    }

    // Job: another player's line-up opens on the server's reply; its first hero shows with its
    // owner's level cap and its fate, and the equipment the server sends for it fills its slot.
    [Fact]
    public void AnotherPlayersHeroShowsWithItsEquipment()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 101, nameType = "hero_101", star = 3, storyID = "301" });
        ServerReplies.Table<StoryTemplateVODataCenter>(new StoryTemplateVO { ID = 301, storyNameID = "story_301" });
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 20, pvpPlayer = 4 });
        ServerReplies.Table<EquipTemplateVODataCenter>(new EquipTemplateVO { equipID = 3201, equipType = (int)EmEquipPosition.TOUKUI });
        OtherPlayerDataCenter.RequireOtherPlayInfo(9);
        GC_Show_RoleHero_Msg reply = new GC_Show_RoleHero_Msg();
        reply.arenaInfo.roleKey = 9;
        reply.arenaInfo.lv = 20;
        reply.arenaInfo.arenaHeroList.Add(new ArenaHeroInfo { key = 6001, heroId = 101, lv = 12, pvpbattle = 1 });
        ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Show_RoleHero), NetMessageType.GC_Show_RoleHero, reply.Write);
        FormationOthersPanel panel = FormationOthersPanel.instance;
        try
        {
            Assert.Equal("12/20", panel.heroAttributeCtrl.labelLevel.text);
            Assert.EndsWith("story_301[-]", ((FateSimpleItemCtrl)panel.heroAttributeCtrl.fateList.itemList[0]).textLabel.text);
            GC_Get_Equipment_Ornaments_Msg equips = new GC_Get_Equipment_Ornaments_Msg { herokey = 6001 };
            equips.heroEquipInfoList.Add(new HeroEquipInfo { templateId = 3201, type = 1 });
            ServerReplies.Answer(ServerReplies.Sent(NetMessageType.CG_Select_RoleHero), NetMessageType.GC_Get_Equipment_Ornaments, equips.Write);

            Assert.Equal(3201, panel.heroAttributeCtrl.equipSlotInHero[1].equipInfo.templateId);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FormationOthersPanel);
            ServerReplies.Table<HeroTemplateVODataCenter>();
            ServerReplies.Table<StoryTemplateVODataCenter>();
            ServerReplies.Table<EquipTemplateVODataCenter>();
        }
    }

    // Job: a hero's attribute panel (opened from the handbook, recruit preview, etc.) shows its
    // portrait's star and its skills.
    [Fact]
    public void TheHeroAttributePanelShowsTheHerosStarAndSkills()
    {
        ServerReplies.Start();
        ServerReplies.Table<HeroTemplateVODataCenter>(new HeroTemplateVO { heroID = 3, nameType = "hero_3", star = 4 });
        ServerReplies.Table<HeroSkillTemplateVODataCenter>(new HeroSkillTemplateVO { heroID = 3, skill1 = 71 });
        ServerReplies.Table<SkillTemplateVODataCenter>(new SkillTemplateVO { skillId = 71 });
        try
        {
            HeroAttributePanel panel = (HeroAttributePanel)UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 1, 3);

            Assert.Equal("herostar_04", panel.portrait.heroStar.stars[0].GetComponent<UISprite>().spriteName);
            Assert.Equal(new[] { true, false, false }, panel.heroPVESkillList.ConvertAll(s => s.gameObject.activeSelf));
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel("Global/HeroAttributePanel", true);
            ServerReplies.Table<SkillTemplateVODataCenter>();
            ServerReplies.Table<HeroSkillTemplateVODataCenter>();
        }
    }

    // Job: the line-up screen opened for a club war asks on close whether to confirm the club
    // line-up; opened again from the main city, its close button closes it.
    [Fact]
    public void TheLineUpScreenOpenedAgainAfterAClubWarClosesWithoutTheClubPrompt()
    {
        ServerReplies.Start();
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        ServerReplies.Table<PlayerExpTemplateVODataCenter>(new PlayerExpTemplateVO { lv = 10, pvpPlayer = 4 });
        FormationPanel panel = Open<FormationPanel>(UIPanelDefine.FormationPanel, 1, true);
        try
        {
            panel.OnClubWarConfirmCancelBtnClicked();
            PlayerLoop.RunFrame(1f);
            Open<FormationPanel>(UIPanelDefine.FormationPanel);
            panel.OnCloseBtnClicked();
            PlayerLoop.RunFrame(1f);

            Assert.False(panel.isUIActive);
        }
        finally
        {
            UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.FormationPanel);
        }
    }

    // Job: a companion's gifts, more than one in the bag, are used through the batch-use panel; its
    // plus-ten button stops at the panel's maximum of 50, the count the use request sends.
    [Fact]
    public void TheHaremBatchUseSendsNoMoreThanItsMaximum()
    {
        ServerReplies.Start();
        ItemDataInfo gifts = new ItemDataInfo { itemBagInfo = new ItemBagInfo { itemId = 1201, count = 55 }, itemTemplateVO = new ItemTemplateVO { itmeID = 1201 } };
        HaremBatchUsePanel panel = Open<HaremBatchUsePanel>("Harem/HaremBatchUsePanel", gifts, new HaremTemplateVO { heroID = 101 });
        for (int i = 0; i < 6; i++)
            panel.OnAddTenClick();
        panel.OnConfirmClick();

        MsgReader use = ServerReplies.Body(NetMessageType.CG_Harem_Award);
        Assert.Equal(101, use.readInt());
        Assert.Equal(50, use.readInt());
    }

    // Job: a companion's bonus tab lists each bonus at its maximum and at its current value; a
    // type code above 100 is the same bonus as a percentage, as in the companion's skill rows.
    [Fact]
    public void TheHaremBonusTabShowsAPercentBonusAsAPercent()
    {
        RoleDataCenter.roleInfoData.roleInfoBean.lv = 10;
        GameObject tabObj = new GameObject("SingleTabPanel");
        tabObj.SetActive(false);
        SingleTabPanel tab = tabObj.AddComponent<SingleTabPanel>();
        UILabel Label() => new GameObject("Label").AddComponent<UILabel>();
        tab.attribute1 = Label(); tab.attribute2 = Label(); tab.attribute3 = Label(); tab.attribute4 = Label(); tab.attribute5 = Label();
        tab.attribute11 = Label(); tab.attribute22 = Label(); tab.attribute33 = Label(); tab.attribute44 = Label(); tab.attribute55 = Label();

        tab.SetAttributesList(new SingleHaremData { fitNum = 60, haremdata = new HaremTemplateVO { upperLimit = 100,
            skillType1 = 1, skillParameter1 = 50, unlockLevel1 = 1, skillType2 = 103, skillParameter2 = 500, unlockLevel2 = 1 } });

        string hp = StormLocalization.Get("Id_General_Hp2");
        Assert.Equal("[00ff00]" + StormLocalization.Get("Id_General_Attack2") + "+30[-]", tab.attribute11.text);
        Assert.Equal("[00ff00]" + hp + "+5%[-]", tab.attribute2.text);
        Assert.Equal("[00ff00]" + hp + "+3%[-]", tab.attribute22.text);
        Object.Destroy(tabObj);
    }
}
