/*
 * Builds three sorted hero preview lists from the recruit preview table and shows one of them in a
 * grid, chosen by the selected tab. Each table row becomes a HeroData that goes into the total
 * list and, for recruit type 1, 2 or 3, into one tier list. Tab ids 0 to 2 pick the tier. Clicking
 * a grid item opens the hero attribute panel for that hero's template id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRecruitPreviewPanel : UIPanelCtrlBase
{
    public UISuperGrid heroItemGrid;
    public GameObject heroItemPerfab;
    public GameObject greenRankGo;

    public UIAnimTabCtrl tabCtrl;

    List<HeroData> totalHeroList;//总的英雄列表
    List<HeroData> juniorRecruitHeroList;//初级招募英雄列表
    List<HeroData> seniorRecruitHeroList;//高级招募英雄预览列表
    List<HeroData> topRecruitHeroDataList;//至尊招募英雄预览列表

    /// <summary>
    /// Sort weight indexed by heroType % 10, so that digit must be 0 to 4.
    /// </summary>
    static readonly int[] heroTypeSortValue = new int[] { 0, 3, 4, 2, 1 };

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        CreateHeroData();
        // With exactly one argument it is read as an int: above 0 shows greenRankGo, otherwise
        // hides it. Any other argument count leaves greenRankGo as it was.
        if (obj.Length == 1)
        {
            int curSelectIndex = (int)obj[0];
            if (curSelectIndex > 0)
                greenRankGo.SetActive(true);
            else
                greenRankGo.SetActive(false);
        }
        // Every open returns to the first tab.
        tabCtrl.SelectTab(0);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    //创建招募英雄数据
    void CreateHeroData()
    {
        // The lists are built on the first open only, and later opens reuse them.
        if (totalHeroList != null)
            return;
        totalHeroList = new List<HeroData>();
        juniorRecruitHeroList = new List<HeroData>();
        seniorRecruitHeroList = new List<HeroData>();
        topRecruitHeroDataList = new List<HeroData>();
        for (int i = 0; i < RecruityPreviewTemplateVODataCenter.instance.array.Length; i++)
        {
            RecruityPreviewTemplateVO vo = RecruityPreviewTemplateVODataCenter.instance.array[i];
            HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(vo.heroId);
            HeroData heroData = new HeroData();
            heroData.heroTmpl = heroTmpl;
            totalHeroList.Add(heroData);
            // Rows with any other recruit type end up only in totalHeroList.
            if (vo.recruitType == 1)
            {
                juniorRecruitHeroList.Add(heroData);
            }
            else if(vo.recruitType == 2)
            {
                seniorRecruitHeroList.Add(heroData);
            }
            else if(vo.recruitType == 3)
            {
                topRecruitHeroDataList.Add(heroData);
            }
        }
        juniorRecruitHeroList.Sort(SortHero);
        seniorRecruitHeroList.Sort(SortHero);
        topRecruitHeroDataList.Sort(SortHero);
    }

    /// <summary>
    /// Puts heroes with a higher sort weight first, then orders by descending heroID. Example:
    /// kinds 2 and 1 have weights 4 and 3, so kind 2 comes first; two kind-1 heroes with ids 105
    /// and 102 sort 105 first. A null template on either side counts as equal.
    /// </summary>
    public static int SortHero(HeroData heroA, HeroData heroB)
    {
        if (heroA.heroTmpl == null || heroB.heroTmpl == null)
        {
            return 0;
        }

        int kindA = heroA.heroTmpl.heroType % 10;
        int kindB = heroB.heroTmpl.heroType % 10;
        if (kindA != kindB)
        {
            return heroTypeSortValue[kindB] > heroTypeSortValue[kindA] ? 1 : -1;
        }
        return heroB.heroTmpl.heroID.CompareTo(heroA.heroTmpl.heroID);
    }


    public void OnTabSelected(int selectedId)
    {
        // Ids outside 0 to 2 change nothing.
        switch (selectedId)
        {
            case 0:
                //刷新初阶招募UIGrid
                RefreshHeroSuperGrid(juniorRecruitHeroList);
                break;
            case 1:
                //刷新高阶招募UIGrid
                RefreshHeroSuperGrid(seniorRecruitHeroList);
                break;
            case 2:
                //刷新至尊招募UIGrid
                RefreshHeroSuperGrid(topRecruitHeroDataList);
                break;
        }
    }


    public void RefreshHeroSuperGrid(List<HeroData> heroList)
    {
        // The grid is cleared before the empty check, so an empty tier shows no stale items.
        heroItemGrid.ClearObjList(true);
        if (heroList == null || heroList.Count == 0)
        {
            return;
        }

        heroItemGrid.SetInfoList<HeroData>(heroList, heroItemPerfab, false, false);
        // The handler is bound by its name string, so renaming OnHeroItemClick needs this string
        // changed too.
        heroItemGrid.SetCallBackFunction(this.gameObject, "OnHeroItemClick", true);
    }

    void OnHeroItemClick(UIRecruitResultItem itemCtrl)
    {
        object[] args = new object[2];
        // Arguments for the attribute panel are the constant 1, then the clicked hero's template
        // id.
        args[0] = 1;
        args[1] = itemCtrl.heroData.heroTmpl.heroID;

        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", args);
    }

}
