using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game's own UI controls (tests/UiTests.cs): tabs, lists and pickers, each through a
// first-commit panel or item that uses it, run in the engine stand-in's player loop; the common
// tip, the announcement list and the god beast's activation animation.
[Collection("Game")]
public class UiTests
{
    // Records what a control sends to its owner.
    public class Receiver : MonoBehaviour
    {
        public List<int> tabs = new List<int>();

        void OnBottomTab(int tab) { tabs.Add(tab); }
    }

    [Fact]
    public void BottomTabBarSelectsTheClickedCellAndReportsIt()
    {
        GameObject barObj = new GameObject("BottomTabs");
        barObj.SetActive(false);
        UIBagBottomTabCtr bar = barObj.AddComponent<UIBagBottomTabCtr>();
        Receiver receiver = new GameObject("Owner").AddComponent<Receiver>();
        bar.handleObject = receiver.gameObject;
        bar.handleFunction = "OnBottomTab";
        bar.bottomTabs = new UITabCellCtrl[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject cellObj = new GameObject("Cell" + i);
            cellObj.transform.SetParent(barObj.transform);
            UITabCellCtrl cell = cellObj.AddComponent<UITabCellCtrl>();
            cell.selectedObj = new GameObject("Selected");
            cell.selectedObj.transform.SetParent(cellObj.transform);
            bar.bottomTabs[i] = cell;
        }
        barObj.SetActive(true);
        PlayerLoop.RunFrame(0.02f);

        // A click reaches the bar from the cell, numbered from 1.
        bar.bottomTabs[1].gameObject.SendMessage("OnClick");
        PlayerLoop.RunFrame(0.02f);
        Assert.Equal(new List<int> { 2 }, receiver.tabs);
        Assert.True(bar.bottomTabs[1].selectedObj.activeSelf);
        Assert.False(bar.bottomTabs[0].selectedObj.activeSelf);

        bar.bottomTabs[2].gameObject.SendMessage("OnClick");
        Assert.False(bar.bottomTabs[1].selectedObj.activeSelf);
        Assert.True(bar.bottomTabs[2].selectedObj.activeSelf);

        // Clicking the open tab again closes it and reports 0.
        bar.bottomTabs[2].gameObject.SendMessage("OnClick");
        Assert.Equal(new List<int> { 2, 3, 0 }, receiver.tabs);
        Assert.False(bar.bottomTabs[2].selectedObj.activeSelf);
    }

    // Job (dynamic list, through the club war battlefield panel): the kill ranking lists a row per
    // entry of the club war's kill counts, copied from the panel's row template.
    [Fact]
    public void DynamicListMakesARowPerEntryAndReusesThem()
    {
        ServerReplies.Start();
        ClubDataCenter.clubInfo = new MyClubInfoBean { id = 7 };
        GC_Show_Club_Fight_Info_Msg war = new GC_Show_Club_Fight_Info_Msg();
        war.groupClubInfo.Add(new ClubFightGroupClubInfo { clubId = 7, clubName = "Alpha" });
        war.groupClubInfo.Add(new ClubFightGroupClubInfo { clubId = 8, clubName = "Beta" });
        war.killHeroCount.Add(new KillHeroInfo { name = "Ann", killHeroCount = 12 });
        war.killHeroCount.Add(new KillHeroInfo { name = "Bo", killHeroCount = 7 });
        war.killHeroCount.Add(new KillHeroInfo { name = "Cy", killHeroCount = 3 });
        ClubWarDataCenter.clubWarData = war;
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.ClubWarMainBattlePanel, true);
        ClubWarBattleFieldPanel panel = FeatureHeroTests.Open<ClubWarBattleFieldPanel>(UIPanelDefine.ClubWarMainBattlePanel);
        panel.OnHeroKillLogClicked();
        UIDynamicListCtrl list = panel.heroKillRankList;

        Assert.Equal(3, list.itemList.Count);
        ClubWarKillRankItemCtrl second = (ClubWarKillRankItemCtrl)list.itemList[1];
        Assert.Equal("Bo", second.nameLabel.text);
        Assert.Equal("7", second.killNumLabel.text);
        Assert.NotSame(list.itemTemplate.GetComponent<ClubWarKillRankItemCtrl>().nameLabel, second.nameLabel);
        Assert.True(second.transform.localPosition.y < list.itemList[0].transform.localPosition.y);

        // A shorter list reuses the first rows and hides the rest.
        war.killHeroCount.RemoveRange(0, 2);
        panel.OnHeroKillLogClicked();
        Assert.Equal("Cy", ((ClubWarKillRankItemCtrl)list.itemList[0]).nameLabel.text);
        Assert.False(list.itemList[1].gameObject.activeSelf);
        Assert.Equal(3, list.itemList.Count);
    }

    // A pooling grid of plain rows (200 wide) in a clipped view 400 wide, listing `count` items.
    static UISuperGrid GridOf(int count, bool horizontal)
    {
        GameObject view = new GameObject("View");
        view.AddComponent<UIPanel>().clipping = UIDrawCall.Clipping.SoftClip;
        view.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 400, 400);
        view.AddComponent<UIScrollView>();
        GameObject gridObj = new GameObject("Grid");
        gridObj.transform.SetParent(view.transform);
        UISuperGrid grid = gridObj.AddComponent<UISuperGrid>();
        grid.isHorizontally = horizontal;
        GameObject row = new GameObject("Row");
        row.AddComponent<UISuperGridItemCtrl>();
        grid.SetInfoList(new List<int>(new int[count]), row);
        return grid;
    }

    // Job (pooling grid): rows hidden by a clear that keeps them (ClearObjList(false)) show again
    // for the next list.
    [Fact]
    public void AGridClearedWithoutDestroyingShowsItsRowsForTheNextList()
    {
        UISuperGrid grid = GridOf(3, false);
        grid.ClearObjList(false);
        grid.SetInfoList(new List<int> { 1, 2 }, new GameObject("Row"));
        Assert.True(grid.itemObjList[0].activeSelf);
    }

    // Job (pooling grid): a horizontal grid scrolled forward scrolls back to an item left of the
    // view when it is selected, the item at the view's left edge.
    [Fact]
    public void AHorizontalGridScrollsBackToASelectedItemLeftOfTheView()
    {
        UISuperGrid grid = GridOf(10, true);
        float start = grid.scrollview.panel.clipOffset.x;
        grid.scrollview.MoveRelative(new Vector3(-1000, 0, 0));
        grid.SelectItem(1);
        Assert.Equal(start + 200, grid.scrollview.panel.clipOffset.x, 1);
    }

    // Job (picker, through the team-fighting create-team panel): the wave picker shows waves 1 to 10
    // from the shipped row prefab with wave 4 in the centre.
    [Fact]
    public void PickerCentresTheChosenRowFollowsADragAndSettlesOnARow()
    {
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TeamFightingCreateTeamPanel, true);
        UIScrollPickerCtrl picker = FeatureHeroTests.Open<UITeamFightingCreateTeamPanel>(UIPanelDefine.TeamFightingCreateTeamPanel).waveScrollPiecker;
        List<int> changes = new List<int>();
        picker.onSelectChanged = (item, index) => changes.Add(index);
        PlayerLoop.RunFrame(0.02f);

        Assert.Equal(3, picker.selectIndex);
        Assert.Equal("4", ((UITeamFightingCreateItemCtrl)picker.itemList[3]).lblContent.text);
        Assert.Equal(0f, picker.itemList[3].transform.localPosition.y, 3);
        Assert.True(picker.itemList[3].isSelected);

        // Dragged up by 100, most of two rows: row 5 is nearest the centre, then the rows settle on it.
        picker.gameObject.SendMessage("OnPress", true);
        picker.gameObject.SendMessage("OnDrag", new Vector2(0f, 100f));
        picker.gameObject.SendMessage("OnPress", false);
        Assert.Equal(5, picker.selectIndex);
        Assert.Equal(new List<int> { 5 }, changes);
        Assert.False(picker.itemList[3].isSelected);
        for (int i = 0; i < 60; i++)
        {
            PlayerLoop.RunFrame(0.05f);
        }
        Assert.Equal(0f, picker.itemList[5].transform.localPosition.y, 1);

        // A drag past the last row stops at it.
        picker.gameObject.SendMessage("OnDrag", new Vector2(0f, 5000f));
        Assert.Equal(9, picker.selectIndex);
    }

    // Job (loop list, through the team-fighting main panel): an item per team type from the item
    // template, today's type in the centre and the others to either side; a drag turns the loop
    // the short way round, and on release it settles on the nearest item.
    [Fact]
    public void TeamTypesLoopWithTodaysInTheCentreAndADragSettlesOnAnItem()
    {
        ServerReplies.Start();
        int today = (int)SystemDataCenter.GetServerDateTime().DayOfWeek;
        string todayInTable = today == 0 ? "7" : today.ToString();
        string otherDay = today == 1 ? "2" : "1";
        ServerReplies.Table<TeamFightingTemplateVODataCenter>(
            new TeamFightingTemplateVO { id = 101, teamType = 1, battleOrder = 1, openWeek = otherDay, teamNameId1 = "Team1" },
            new TeamFightingTemplateVO { id = 201, teamType = 2, battleOrder = 1, openWeek = todayInTable, teamNameId1 = "Team2" },
            new TeamFightingTemplateVO { id = 301, teamType = 3, battleOrder = 1, openWeek = otherDay, teamNameId1 = "Team3" });
        UIPanelManagerLocal.instance.ClosePanel(UIPanelDefine.TeamFightingMainPanel, true);

        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.TeamFightingMainPanel);
        UIScrollLoopCtrl loop = ((UITeamFightingMainPanel)UIPanelManagerLocal.instance.GetPanel(UIPanelDefine.TeamFightingMainPanel)).scrollLoopCtrl;

        Assert.Equal(1, loop.centerIndex);
        Assert.True(loop.itemList[1].isCenter);
        Assert.Equal("Team2", ((UITeamFightingMainItemCtrl)loop.itemList[1]).nameLabel.text);
        Assert.Equal(-loop.itemWidth, loop.itemList[0].transform.localPosition.x, 1);
        Assert.Equal(loop.itemWidth, loop.itemList[2].transform.localPosition.x, 1);

        // Dragged left by 1.6 items: past the last item the loop comes round to the first.
        loop.gameObject.SendMessage("OnPress", true);
        loop.gameObject.SendMessage("OnDrag", new Vector2(-1.6f * loop.itemWidth, 0f));
        Assert.Equal(0, loop.centerIndex);
        Assert.False(loop.itemList[1].isCenter);
        loop.gameObject.SendMessage("OnPress", false);
        for (int i = 0; i < 60; i++)
        {
            PlayerLoop.RunFrame(0.05f);
        }
        Assert.Equal(0f, loop.itemList[0].transform.localPosition.x, 1);
    }

    // Job: a tip opened with a text and a position (as the money bar opens it) shows the text
    // there, and a tap closes it.
    [Fact]
    public void ACommonTipShowsItsTextWhereItIsOpenedAndATapClosesIt()
    {
        Vector3 at = new Vector3(0.5f, -0.25f, 0f);
        UICommonTipsPanel tips = (UICommonTipsPanel)UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.UICommonTips, "Coin_Tips", at);
        Assert.Equal("Coin_Tips", tips.lblTips.text);
        Assert.Equal(at, tips.transform.position);
        UICamera.Click(tips.gameObject);
        Assert.False(UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.UICommonTips));
    }

    // Job (collapsible list, through the announcement): the login's notice text lists its notices
    // highest index first, the first one open, a notice with a picture showing it.
    [Fact]
    public void TheAnnouncementListsItsNoticesWithTheirPictures()
    {
        ServerReplies.Table<TextureDataDataCenter>(new TextureData { textureID = 7, textureName = "Notice_Picture" });
        if (AssetBundleLoader.GetInstance() == null)
        {
            new GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        }
        try
        {
            UIAnnouncementPanel panel = (UIAnnouncementPanel)UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.Announcement, "Notice_Old&Text_Old&1|Notice_New&Text_New&2&0&7");
            List<UIAnnouncementItem> rows = panel.contentList.itemList.ConvertAll(i => (UIAnnouncementItem)i);
            Assert.Equal(new[] { "Notice_New", "Notice_Old" }, rows.ConvertAll(r => r.titleLabel.text).ToArray());
            Assert.Equal("Text_New", rows[0].infoLabel.text);
            Assert.False(rows[0].isCollapsed);
            Assert.True(rows[0].noticeTexture.gameObject.activeSelf);
            Assert.Equal(7, rows[0].noticeTexture.myTextureId);
            Assert.False(rows[1].noticeTexture.gameObject.activeSelf);
        }
        finally
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.Announcement, true);
            ServerReplies.Table<TextureDataDataCenter>();
        }
    }

    // Job (animation, the god beast's activation): a finished activation whose callback plays it
    // again runs the replay through to its own end.
    [Fact]
    public void AnActivationReplayedFromItsFinishCallbackRunsToItsEnd()
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("BeastActiveAnimation"));
        BeastActiveAnimation anim = go.GetComponent<BeastActiveAnimation>();
        anim.soulArray = new GameObject[5];
        anim.soulShowEffect = new UIParticleEffect[5];
        for (int i = 0; i < 5; i++)
        {
            anim.soulArray[i] = new GameObject("soul" + i);
            anim.soulArray[i].transform.parent = go.transform;
            anim.soulShowEffect[i] = anim.soulArray[i].AddComponent<UIParticleEffect>();
        }
        int finished = 0;
        try
        {
            anim.Play(() => anim.Play(() => finished++));
            for (int i = 0; i < 60 && finished == 0; i++)
            {
                PlayerLoop.RunFrame(0.05f);
            }
            Assert.Equal(1, finished);
            Assert.False(anim.isPlaying);
        }
        finally
        {
            Object.Destroy(go);
        }
    }
}
