/*
 * Lists the player's heroes in a grid, filtered by a camp tab and ordered by one of four sort
 * buttons. Awake binds each sort button to OnClickSortBtn with that button and its sort type. Each
 * filter or sort change goes through RefreshHeroList or ReSortHeroList into SelectTab, which
 * rebuilds the grid and pins two guide mount points on the first two items. _OnOpen resets camp
 * and sort to defaults and subscribes to hero list updates; _OnClose unsubscribes. Clicking an
 * item opens the hero info panel on its attribute tab.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIHeroPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set on open and cleared on close.
    /// </summary>
    public static UIHeroPanel instance;
    public UISuperGrid debrisListGrid;
    public UISuperGrid heroListGrid;
    public GameObject prefabHeroListItemCtrl;
    public GameObject prefabHeroDebrisListItemCtrl;
    /// <summary>
    /// The two hero mount points are bound to the first two grid items in SelectTab;
    /// fragmentMountPointCtrl is only hidden here.
    /// </summary>
    public GuideMountPointCtrl heroMountPointCtrl;
    public GuideMountPointCtrl heroMountPointCtrl2;
    public GuideMountPointCtrl fragmentMountPointCtrl;
    public UITabCtrl tableCtrl;
    public GameObject emptyObj;
    public GameObject RetrieveBtn;

    public GameObject SortListBtn;
    public GameObject SortListObj;
    public GameObject SortBtnPower;
    public GameObject SortBtnLv;
    public GameObject SortBtnStar;
    public GameObject SortBtnTime;

    /// <summary>
    /// 0 when no camp tab is selected, otherwise the selected tab index plus one; passed to
    /// HeroDataCenter.GetHeroData.
    /// </summary>
    private int SelectCamp = 0;
    private HeroListSortType CurrySortType = HeroListSortType.SortByPower;
    /// <summary>
    /// Replaced by GetDataList and then sorted in place by ReSortHeroList.
    /// </summary>
    private List<HeroData> curryDataList = new List<HeroData>();

    /// <summary>
    /// Each EventDelegate names OnClickSortBtn by string and fills its two parameters (button, sort
    /// type), so renaming that method or changing its parameters breaks the binding. Clearing
    /// onClick first leaves each button with exactly one handler.
    /// </summary>
    void Awake()
    {
        EventDelegate ClickSortBtnPower = new EventDelegate(this, "OnClickSortBtn");
        ClickSortBtnPower.parameters[0] = new EventDelegate.Parameter(SortBtnPower);
        ClickSortBtnPower.parameters[1] = new EventDelegate.Parameter(HeroListSortType.SortByPower);
        SortBtnPower.GetComponent<UIButton3>().onClick.Clear();
        SortBtnPower.GetComponent<UIButton3>().onClick.Add(ClickSortBtnPower);

        EventDelegate ClickSortBtnLv = new EventDelegate(this, "OnClickSortBtn");
        ClickSortBtnLv.parameters[0] = new EventDelegate.Parameter(SortBtnLv);
        ClickSortBtnLv.parameters[1] = new EventDelegate.Parameter(HeroListSortType.SortByLevel);
        SortBtnLv.GetComponent<UIButton3>().onClick.Clear();
        SortBtnLv.GetComponent<UIButton3>().onClick.Add(ClickSortBtnLv);

        EventDelegate ClickSortBtnStar = new EventDelegate(this, "OnClickSortBtn");
        ClickSortBtnStar.parameters[0] = new EventDelegate.Parameter(this.SortBtnStar);
        ClickSortBtnStar.parameters[1] = new EventDelegate.Parameter(HeroListSortType.SortByStar);
        SortBtnStar.GetComponent<UIButton3>().onClick.Clear();
        SortBtnStar.GetComponent<UIButton3>().onClick.Add(ClickSortBtnStar);

        EventDelegate ClickSortBtnTime = new EventDelegate(this, "OnClickSortBtn");
        ClickSortBtnTime.parameters[0] = new EventDelegate.Parameter(SortBtnTime);
        ClickSortBtnTime.parameters[1] = new EventDelegate.Parameter(HeroListSortType.SortByTime);
        SortBtnTime.GetComponent<UIButton3>().onClick.Clear();
        SortBtnTime.GetComponent<UIButton3>().onClick.Add(ClickSortBtnTime);

        UIEventListener.Get(SortListBtn).onClick = OnClickSortListBtn;
        UIEventListener.Get(RetrieveBtn).onClick = this.OpenUIRetrievePanel;
    }

    protected override void _OnOpen(params object[] obj)
    {
        SelectCamp = 0;
        CurrySortType = HeroListSortType.SortByPower;
        EnableAllSortSelect();
        // Highlights the power button to match the default SortByPower set just above.
        SortBtnPower.transform.Find("select").gameObject.SetActive(true);
        SetSortListObjVisable(false);
        // Static flag on HeroListItemCtrl, reset each time this list opens.
        HeroListItemCtrl.isChooseHero = false;
        heroMountPointCtrl.gameObject.SetActive(false);
		heroMountPointCtrl2.gameObject.SetActive(false);
        fragmentMountPointCtrl.gameObject.SetActive(false);
        instance = this;
        HeroDataCenter.OnPanelOpened();
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
    }

    protected override void _OnClose()
    {
        SelectCamp = 0;
        CurrySortType = HeroListSortType.SortByPower;
        // Clears the camp tab check marks to match SelectCamp being reset to 0.
        tableCtrl.CancleAllCheck();
        instance = null;
        // The mount points are null-checked here, unlike in _OnOpen.
        if (heroMountPointCtrl != null && heroMountPointCtrl.gameObject != null)
        {
            heroMountPointCtrl.gameObject.SetActive(false);
        }
        if (heroMountPointCtrl2 != null && heroMountPointCtrl2.gameObject != null)
        {
            heroMountPointCtrl2.gameObject.SetActive(false);
        }
        if (fragmentMountPointCtrl != null && fragmentMountPointCtrl.gameObject != null)
        {
            fragmentMountPointCtrl.gameObject.SetActive(false);
        }
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
    }

    //根据筛选条件得到数据列表
    private void GetDataList()
    {
        curryDataList = HeroDataCenter.GetHeroData(SelectCamp);
    }

    //选中Tab之后根据当前队伍信息加载列表
    public void SelectTab()
    {
        emptyObj.SetActive(false);
        debrisListGrid.gameObject.SetActive(false);
        heroListGrid.gameObject.SetActive(true);

        heroListGrid.SetInfoList(curryDataList, prefabHeroListItemCtrl,false,true);
        // OnHeroListItemClicked is bound by name on this GameObject, so renaming it breaks item
        // clicks.
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroListItemClicked", true);

        if (heroListGrid.itemObjList.Count == 0)
        {
            emptyObj.SetActive(true);
        }
        if (heroListGrid.itemObjList.Count > 0)
        {
            heroMountPointCtrl.bindOjbect = heroListGrid.itemObjList[0];
            heroMountPointCtrl.transform.position = heroMountPointCtrl.bindOjbect.GetComponent<HeroListItemCtrl>().portrait.transform.position;
            heroMountPointCtrl.gameObject.SetActive(true);
        }
        if (heroListGrid.itemObjList.Count > 1)
        {
            heroMountPointCtrl2.bindOjbect = heroListGrid.itemObjList[1];
            heroMountPointCtrl2.transform.position = heroMountPointCtrl2.bindOjbect.GetComponent<HeroListItemCtrl>().portrait.transform.position;
            heroMountPointCtrl2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fetches the list again for SelectCamp; ReSortHeroList alone reorders the current list
    /// without fetching.
    /// </summary>
    public void RefreshHeroList()
    {
        GetDataList();
        ReSortHeroList();
    }

    //当前只有排序规则之前的比较之后，用贪心算法解决问题而不是回溯法
    public void ReSortHeroList()
    {
        curryDataList.Sort(delegate (HeroData A, HeroData B)
        {
            return Compare(A,B);
        });

        SelectTab();
    }

    /// <summary>
    /// Builds the tie-break chain for the chosen sort, compares each key ascending and negates the
    /// first non-zero result, giving descending order. Example with SortByLevel: A level 30 power
    /// 500, B level 30 power 800; level gives 0, power gives -1, so 1 is returned and B comes
    /// first.
    /// </summary>
    private int Compare(HeroData A, HeroData B)
    {
        List<HeroListSortType> SortInfo = null;

        switch (CurrySortType)
        {
            case HeroListSortType.SortByPower:
                SortInfo = new List<HeroListSortType> { HeroListSortType.SortByPower, HeroListSortType.SortByTime };
                break;
            case HeroListSortType.SortByLevel:
                SortInfo = new List<HeroListSortType> { HeroListSortType.SortByLevel, HeroListSortType.SortByPower, HeroListSortType.SortByTime };
                break;
            case HeroListSortType.SortByStar:
                SortInfo = new List<HeroListSortType> { HeroListSortType.SortByStar, HeroListSortType.SortByPower, HeroListSortType.SortByTime };
                break;
            case HeroListSortType.SortByTime:
                SortInfo = new List<HeroListSortType> { HeroListSortType.SortByTime};
                break;
        }

        // A sort type with no chain makes every pair equal.
        if (SortInfo == null)
        {
            return 0;
        }

        int result = 0;
        for (int i = 0; i < SortInfo.Count; i++)
        {
            switch (SortInfo[i])
            {
                case HeroListSortType.SortByPower:
                    result = A.heroServerData.fightPower.CompareTo(B.heroServerData.fightPower);
                    break;
                case HeroListSortType.SortByLevel:
                    // lv is cast to int before comparing.
                    result = ((int)A.heroServerData.lv).CompareTo((int)B.heroServerData.lv);
                    break;
                case HeroListSortType.SortByStar:
                    result = A.heroTmpl.star.CompareTo(B.heroTmpl.star);
                    break;
                case HeroListSortType.SortById:
                    result = A.heroTmpl.heroID.CompareTo(B.heroTmpl.heroID);
                    break;
                case HeroListSortType.SortByTime:
                    result = A.heroServerData.getTime.CompareTo(B.heroServerData.getTime);
                    break;
            }
            if (result != 0)
            {
                return result * -1;
            }
        }

        // Reached only when every key in the chain ties, so result is 0.
        return result;
    }

    public void OnHeroDataUpdated(params object[] paras)
    {
        RefreshHeroList();
    }

    public void OnHeroListItemClicked(HeroListItemCtrl item)
    {
        // Passes the tab as int and the key as long, the exact types UIHeroInfoPanel._OnOpen
        // unboxes.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", UIHeroInfoPanel.TAB_INDEX_ATTRIBUTE_PAGE, item.data.heroServerData.key);
        RedPointManager.GetInstance().HeroHasNewPurpleClick(item.data);
    }
    public void CheckTabCanSelected(object index)
    {
        int tabIndex = (int)index;
    }

    /// <summary>
    /// Clicking the selected camp again clears the filter: index 2 sets SelectCamp 3, and index 2
    /// again deselects that cell and sets 0.
    /// </summary>
    public void OnTabSelected(int index)
    {
        if (SelectCamp ==index+1)
        {
            tableCtrl.cellList[index].Select(false);
            SelectCamp = 0;
        }
        else
        {
            SelectCamp = index + 1;
        }
        RefreshHeroList();
    }

    public void OnClickSortListBtn(GameObject go)
    {
        SetSortListObjVisable(!SortListObj.activeSelf);
    }

    private void SetSortListObjVisable(bool isShow)
    {
        SortListObj.SetActive(isShow);
    }

    /// <summary>
    /// SortId arrives boxed from the parameter set in Awake; after resorting, the highlight moves
    /// to the clicked button and the dropdown closes.
    /// </summary>
    public void OnClickSortBtn(GameObject go, object SortId)
    {
        CurrySortType = (HeroListSortType)SortId;
        ReSortHeroList();

        EnableAllSortSelect();
        go.transform.Find("select").gameObject.SetActive(true);
        SetSortListObjVisable(false);
    }

    /// <summary>
    /// Hides the select child on all four buttons; callers then show the one that matches.
    /// </summary>
    private void EnableAllSortSelect()
    {
        SortBtnPower.transform.Find("select").gameObject.SetActive(false);
        SortBtnLv.transform.Find("select").gameObject.SetActive(false);
        SortBtnStar.transform.Find("select").gameObject.SetActive(false);
        SortBtnTime.transform.Find("select").gameObject.SetActive(false);
    }

    private void OpenUIRetrievePanel(GameObject go)
    {
        // Returns without opening the panel when the retrieve function is not open.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.EmFunctionID_FunctionRetrieve, false))
        {
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RetrievePanel");
    }
    public void OnClickHandBookBtn()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/HeroCompoundPanel", 0);
    }
}
