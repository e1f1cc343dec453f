/*
 * Lets the player pick awakening materials of one star grade: owned heroes, hero fragments, or a
 * general card item that matches the grade. _OnOpen reads the grade, the list of materials already
 * chosen, the maximum count and a list of hero IDs to refuse, then selects tab 0 and registers
 * OnHeroDataUpdated, which _OnClose removes. OnTabSelected builds RewardItemDataCheck entries for
 * the chosen page, marks those already in needItemDataList as checked, sorts them and fills the
 * page's grid. Item clicks add or remove entries in needItemDataList under several refusal rules,
 * and OnConfirmBtnClick hands that same list to the hero info panel's awaken page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAwakeChoosePanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        HeroListItemCtrl.isChooseHero = false;
        HeroDataCenter.OnPanelOpened();
        // Expected order is grade (int), chosen materials, maximum count (int), refused hero IDs.
        // With fewer than four arguments only an error is logged, and the fields keep their
        // previous values.
        if (obj.Length > 3)
        {
            this.chooseGrade = (int)obj[0];
            // This keeps the caller's own list object, so the adds and removals made by the click
            // handlers change it directly.
            this.needItemDataList = (obj[1] as List<RewardItemData>);
            this.chooseNeedCount = (int)obj[2];
            this.configHeroIDList = (obj[3] as List<int>);
        }
        else
        {
            UnityEngine.Debug.LogError("obj's length is wrong!");
        }
        // Resetting to -1 keeps the same-page guard in OnTabSelected from skipping a rebuild of
        // page 0 when the panel is opened again.
        this.curSelectPage = -1;
        this.tabCtrl.SelectTab(0);
        // _OnClose removes this callback by passing a new delegate to the same method; delegates
        // with the same target and method compare equal, so the removal matches.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.OnHeroDataUpdated), true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, new DynamicDataCenter.DataReceiveDelegate(this.OnHeroDataUpdated));
    }

    public void OnTabSelected(int curSel)
    {
        // Selecting the page already shown does nothing. The Refresh methods set curSelectPage to
        // -1 first to get past this check.
        if (this.curSelectPage == curSel)
        {
            return;
        }
        this.emptyObj.SetActive(false);
        this.curSelectPage = curSel;
        List<RewardItemDataCheck> list = new List<RewardItemDataCheck>();
        switch (this.curSelectPage)
        {
            case 0:
                this.debrisListGrid.gameObject.SetActive(false);
                this.heroListGrid.gameObject.SetActive(true);
                list = this.CheckGradeHero(this.chooseGrade);
                // CompareTo sorts entries whose hero is not in an arena formation ahead of those
                // that are.
                list.Sort(CompareTo);
                this.heroListGrid.SetInfoList<RewardItemDataCheck>(list, this.prefabHeroListItemCtrl, false, true);
                this.heroListGrid.SetCallBackFunction(base.gameObject, string.Empty, true);
                // emptyObj is shown when the grid ends up with no items, for example when no owned
                // hero has the chosen star grade.
                if (this.heroListGrid.itemObjList.Count == 0)
                {
                    this.emptyObj.SetActive(true);
                }
                break;
            case 1:
                this.debrisListGrid.gameObject.SetActive(true);
                this.heroListGrid.gameObject.SetActive(false);
                // The fragment data is sorted before it is read, so the list is filtered in that
                // order before the formation sort runs.
                HeroDataCenter.SortHeroDebrisList();
                list = this.CheckGradeHeroDebris(this.chooseGrade);
                list.Sort(CompareTo);
                this.debrisListGrid.SetInfoList<RewardItemDataCheck>(list, this.prefabHeroDebrisListItemCtrl, false, true);
                this.debrisListGrid.SetCallBackFunction(base.gameObject, string.Empty, true);
                if (this.debrisListGrid.itemObjList.Count == 0)
                {
                    this.emptyObj.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Compares two entries by arena formation membership: not in a formation counts as 0 and in a
    /// formation counts as 1, so 0 sorts first. If either rewardId gives no hero, as with card
    /// items, the two compare as equal.
    /// </summary>
    private static int CompareTo(RewardItemDataCheck me, RewardItemDataCheck other)
    {
        HeroData heroDataByHeroId = HeroDataCenter.GetHeroDataByHeroId(me.rewardId);
        HeroData heroDataByHeroId2 = HeroDataCenter.GetHeroDataByHeroId(other.rewardId);
        if (heroDataByHeroId == null || heroDataByHeroId2 == null)
        {
            return 0;
        }
        int meInFormation = (ArenaDataCenter.IsHeroInFormation(heroDataByHeroId.heroServerData.key) == null) ? 0 : 1;
        int otherInFormation = (ArenaDataCenter.IsHeroInFormation(heroDataByHeroId2.heroServerData.key) == null) ? 0 : 1;
        return meInFormation.CompareTo(otherInFormation);
    }

    /// <summary>
    /// Adds every hero in HeroDataRank.RANK_All whose template star equals the grade, as kind Hero.
    /// Then, only for grades 3, 4 and 5, it adds the purple, red or gold general card if that card
    /// is in the bag.
    /// </summary>
    private List<RewardItemDataCheck> CheckGradeHero(int tempGrade)
    {
        List<RewardItemDataCheck> list = new List<RewardItemDataCheck>();
        for (int i = 0; i < HeroDataCenter.GetHeroData(HeroDataCenter.HeroDataRank.RANK_All).Count; i++)
        {
            HeroData heroData = HeroDataCenter.GetHeroData(HeroDataCenter.HeroDataRank.RANK_All)[i];
            if (heroData.heroTmpl.star == tempGrade)
            {
                list.Add(new RewardItemDataCheck
                {
                    rewardId = heroData.heroTmpl.heroID,
                    rewardKind = (int)EItemType.Hero,
                    isCheck = (this.CheckHaveIndex(heroData.heroTmpl.heroID, (int)EItemType.Hero) != -1)
                });
            }
        }
        // Any other grade adds no card, and this fresh instance is discarded.
        RewardItemDataCheck rewardItemDataCheck = new RewardItemDataCheck();
        switch (tempGrade)
        {
            case 3:
                rewardItemDataCheck = this.CheckItemHave(StaticDataCenter.GetConstVO().generalCardPurple);
                if (rewardItemDataCheck != null)
                {
                    list.Add(rewardItemDataCheck);
                }
                break;
            case 4:
                rewardItemDataCheck = this.CheckItemHave(StaticDataCenter.GetConstVO().generalCardRed);
                if (rewardItemDataCheck != null)
                {
                    list.Add(rewardItemDataCheck);
                }
                break;
            case 5:
                rewardItemDataCheck = this.CheckItemHave(StaticDataCenter.GetConstVO().generalCardGold);
                if (rewardItemDataCheck != null)
                {
                    list.Add(rewardItemDataCheck);
                }
                break;
        }
        return list;
    }

    /// <summary>
    /// Adds every owned fragment whose template star equals the grade. A nonzero herocampType makes
    /// the kind HeroDebrisNotSingle, otherwise HeroDebris.
    /// </summary>
    private List<RewardItemDataCheck> CheckGradeHeroDebris(int tempGrade)
    {
        List<RewardItemDataCheck> list = new List<RewardItemDataCheck>();
        for (int i = 0; i < HeroDataCenter.GetHeroDebrisData().Count; i++)
        {
            HeroDebrisData heroDebrisData = HeroDataCenter.GetHeroDebrisData()[i];
            if (heroDebrisData.heroDebrisTmpl.star == tempGrade)
            {
                list.Add(new RewardItemDataCheck
                {
                    rewardId = heroDebrisData.heroDebrisTmpl.heroID,
                    rewardKind = ((heroDebrisData.heroDebrisTmpl.herocampType != 0) ? (int)EItemType.HeroDebrisNotSingle : (int)EItemType.HeroDebris),
                    isCheck = (this.CheckHaveIndex(heroDebrisData.heroDebrisTmpl.heroID, (heroDebrisData.heroDebrisTmpl.herocampType != 0) ? (int)EItemType.HeroDebrisNotSingle : (int)EItemType.HeroDebris) != -1)
                });
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null when the bag holds no item with this ID. Otherwise it returns a NormalItem
    /// entry whose ID is the bag item's template itmeID.
    /// </summary>
    private RewardItemDataCheck CheckItemHave(int itemID)
    {
        RewardItemDataCheck rewardItemDataCheck = new RewardItemDataCheck();
        ItemDataInfo itemByID = BagDataCenter.GetItemByID(itemID);
        if (itemByID == null)
        {
            return null;
        }
        rewardItemDataCheck.rewardId = itemByID.itemTemplateVO.itmeID;
        rewardItemDataCheck.rewardKind = (int)EItemType.NormalItem;
        rewardItemDataCheck.isCheck = (this.CheckHaveIndex(rewardItemDataCheck.rewardId, rewardItemDataCheck.rewardKind) != -1);
        return rewardItemDataCheck;
    }

    /// <summary>
    /// True when tempID itself is in configHeroIDList, or when the heroID of tempID's template is.
    /// An empty list always gives false.
    /// </summary>
    private bool CheckConfigHave(int tempID)
    {
        for (int i = 0; i < this.configHeroIDList.Count; i++)
        {
            if (this.configHeroIDList[i] == tempID)
            {
                return true;
            }
            HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(tempID, false);
            if (templateVO != null && templateVO.heroID == this.configHeroIDList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rebuilds only while the hero page is shown. Because OnTabSelected sets curSelectPage back to
    /// 0, a RefreshDebrisList call right after this one does nothing.
    /// </summary>
    public void RefreshHeroList()
    {
        if (this.curSelectPage == 0)
        {
            this.curSelectPage = -1;
            this.OnTabSelected(0);
        }
    }

    /// <summary>
    /// Rebuilds the fragment page only while it is the page shown.
    /// </summary>
    public void RefreshDebrisList()
    {
        if (this.curSelectPage == 1)
        {
            this.curSelectPage = -1;
            this.OnTabSelected(1);
        }
    }

    /// <summary>
    /// At most one of the two refreshes acts, since only one page can be current.
    /// </summary>
    public void OnArenaDataReceived(params object[] paras)
    {
        this.RefreshHeroList();
        this.RefreshDebrisList();
    }

    public void OnHeroDataUpdated(params object[] paras)
    {
        this.RefreshHeroList();
        this.RefreshDebrisList();
    }

    /// <summary>
    /// A linear search that matches on ID and kind together and returns -1 when nothing matches.
    /// For example, hero 12 of kind Hero does not match a fragment entry that also has ID 12 but a
    /// fragment kind.
    /// </summary>
    private int CheckHaveIndex(int tempId, int tempType)
    {
        for (int i = 0; i < this.needItemDataList.Count; i++)
        {
            if (this.needItemDataList[i].rewardId == tempId && this.needItemDataList[i].rewardKind == tempType)
            {
                return i;
            }
        }
        return -1;
    }

    private void ClickItemShowPopTips(UIAwakeChooseHeroItemCtrl item, string tempString)
    {
        // The chained assignment clears the toggle, then stores false in the entry's isCheck, so
        // both the UI and the data show the item as not chosen.
        item.rewardItemData.isCheck = (item.checkToggle.value = false);
        UIPopTipsManager.PopText(StormLocalization.Get(tempString, new string[0]), true, "ffffff");
    }

    private void ClickItemShowPopTips(UIAwakeChooseDebrisItemCtrl item, string tempString)
    {
        item.rewardItemData.isCheck = (item.checkToggle.value = false);
        UIPopTipsManager.PopText(StormLocalization.Get(tempString, new string[0]), true, "ffffff");
    }

    /// <summary>
    /// The checks run in this order: refused config hero, cannot-resolve hero, already chosen
    /// (which deselects it), then room left with a fragment clash check, otherwise the list is
    /// full.
    /// </summary>
    public void OnChooseHeroItemClicked(UIAwakeChooseHeroItemCtrl item)
    {
        if (this.CheckConfigHave(item.rewardItemData.rewardId))
        {
            this.ClickItemShowPopTips(item, "hero_Awakening_ConfigHeroHave");
            return;
        }
        // The can't-resolve check applies to heroes only. Cards (normal items) have no hero template.
        if (item.rewardItemData.rewardKind != (int)EItemType.NormalItem)
        {
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(item.rewardItemData.rewardId);
            if (heroTemplate != null && heroTemplate.canresolve == 1)
            {
                this.ClickItemShowPopTips(item, "hero_Awakening_HeroCannotResolve");
                return;
            }
        }
        // Clicking a material that is already chosen removes it from the list, which acts as a
        // deselect. No capacity check is needed for this.
        int index = this.CheckHaveIndex(item.rewardItemData.rewardId, item.rewardItemData.rewardKind);
        if (index != -1)
        {
            this.needItemDataList.RemoveAt(index);
            return;
        }
        // With chooseNeedCount 3 and three entries chosen, the click falls through to the
        // full-list tip. With chooseNeedCount 0, nothing can ever be added.
        if (this.needItemDataList.Count < this.chooseNeedCount)
        {
            // Refuses a hero when a fragment of it, whose ID is the hero ID times 100, is already
            // chosen. Hero 12 matches fragment 1200. Both fragment kinds, 10 and 40, are checked.
            if (this.CheckHaveIndex(item.rewardItemData.rewardId * 100, (int)EItemType.HeroDebris) != -1 || this.CheckHaveIndex(item.rewardItemData.rewardId * 100, (int)EItemType.HeroDebrisNotSingle) != -1)
            {
                this.ClickItemShowPopTips(item, "hero_Awakening_ConfigHeroHave");
                return;
            }
            this.needItemDataList.Add(item.rewardItemData);
            return;
        }
        else
        {
            this.ClickItemShowPopTips(item, "hero_Awakening_ChooseFullTip");
        }
    }

    /// <summary>
    /// Fragment IDs map back to a hero ID by integer division by 100, so fragment 1200 gives hero
    /// 12. That hero is then checked against the refused config IDs.
    /// </summary>
    public void OnChooseDebrisListItemClicked(UIAwakeChooseDebrisItemCtrl item)
    {
        if (this.CheckConfigHave(item.rewardItemData.rewardId / 100))
        {
            this.ClickItemShowPopTips(item, "hero_Awakening_ConfigHeroHave");
            return;
        }
        HeroFragmentTemplateVO heroFragmentTemplate = StaticDataCenter.GetHeroFragmentTemplate(item.rewardItemData.rewardId);
        if (heroFragmentTemplate == null)
        {
            // An unknown fragment template ends the click with no tip and no toggle reset.
            return;
        }
        if (heroFragmentTemplate.canresolve == 1)
        {
            this.ClickItemShowPopTips(item, "hero_Awakening_HeroCannotResolve");
            return;
        }
        int index = this.CheckHaveIndex(item.rewardItemData.rewardId, item.rewardItemData.rewardKind);
        if (index != -1)
        {
            this.needItemDataList.RemoveAt(index);
            return;
        }
        if (this.needItemDataList.Count < this.chooseNeedCount)
        {
            // Refuses the fragment when its hero, rewardId / 100, is already chosen as a Hero
            // entry. This is the mirror of the check in the hero click handler.
            if (this.CheckHaveIndex(item.rewardItemData.rewardId / 100, (int)EItemType.Hero) != -1)
            {
                this.ClickItemShowPopTips(item, "hero_Awakening_ConfigHeroHave");
                return;
            }
            this.needItemDataList.Add(item.rewardItemData);
            return;
        }
        else
        {
            this.ClickItemShowPopTips(item, "hero_Awakening_ChooseFullTip");
        }
    }

    public void OnConfirmBtnClick()
    {
        // Passes the live list on to the awaken page, then closes this panel.
        UIHeroInfoPanel.instance.awakenPage.OnChooseAwakenMaterialPanelClosed(this.needItemDataList);
        this.CloseClick();
    }

    public UISuperGrid heroListGrid;

    public UISuperGrid debrisListGrid;

    public GameObject prefabHeroListItemCtrl;

    public GameObject prefabHeroDebrisListItemCtrl;

    public UIAnimTabCtrl tabCtrl;

    public GameObject emptyObj;

    /// <summary>
    /// -1 means no page is built yet. Pages 0 (heroes) and 1 (fragments) are the only ones that
    /// fill a grid.
    /// </summary>
    private int curSelectPage = -1;

    /// <summary>
    /// The materials chosen so far. After _OnOpen this is the caller's list, and it holds at most
    /// chooseNeedCount entries added here.
    /// </summary>
    private List<RewardItemData> needItemDataList = new List<RewardItemData>();

    /// <summary>
    /// Hero IDs that may not be chosen. Fragment clicks are checked against them through the
    /// fragment ID divided by 100.
    /// </summary>
    private List<int> configHeroIDList = new List<int>();

    /// <summary>
    /// The star value that heroes, fragments and the general card are filtered by.
    /// </summary>
    private int chooseGrade;

    private int chooseNeedCount;
}
