/*
 * Hero handbook panel: a tab picks a camp, and the grid lists that camp's heroes at max level,
 * greyed when not owned. Opening clicks tab cell 1, and OnTabSelected stores the camp and rebuilds
 * the list. Clicking a hero opens HeroStaticShowPanel with the hero id plus previous and next
 * callbacks. Those callbacks move the selection through the grid and push the new hero into the
 * open panel by SendMessage.
 */
using System.Collections.Generic;
using FengBao.View;
using UnityEngine;

public class HeroHandBookUI : UIPanelCtrlBase
{
    public UISuperGrid heroSuperGrid;
    public GameObject heroTempObj;
    public UIBagBottomTabCtr btnTabCtrl;

    /// <summary>
    /// Entries of the current tab; their count sets whether a next callback is offered.
    /// </summary>
    private List<ItemInfo> CurryShowItemInfos;
    private int CurryCamp;//当前阵营id
    private UIChooseHeroItem currySelectGridItem;
    private GameObject SendRefreshObj;
    /// <summary>
    /// Method name invoked on the detail panel by SendMessage; it must match
    /// HeroStaticShowPanel.RefreshShow.
    /// </summary>
    private string refreshFunName = "RefreshShow";
    /// <summary>
    /// Increments for every ItemInfo built and is never reset, so the values keep growing across
    /// tab switches.
    /// </summary>
    private int count = 1;
    protected override void _OnOpen(params object[] obj)
    {
        btnTabCtrl.OnCellClicked(1);
    }

    private void SetListData()
    {
        List<HeroTemplateVO> lst = HeroDataCenter.GetAllHandBookHeroTempListByCamp(CurryCamp);
        List<ItemInfo> itemInfoList = new List<ItemInfo>();
        // A null hero list leaves itemInfoList empty, so the grid is cleared rather than left
        // stale.
        if (lst != null)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                itemInfoList.Add(MakeItemInfo(lst[i].heroID));
            }
        }
        heroSuperGrid.SetInfoList(itemInfoList, heroTempObj, false, false);
        // The callback is bound by method name, so renaming OnClickHero silently stops hero clicks
        // from reaching this panel.
        heroSuperGrid.SetCallBackFunction(gameObject, "OnClickHero");
        if (CurryShowItemInfos != null)
        {
            CurryShowItemInfos.Clear();
        }
        CurryShowItemInfos = itemInfoList;
    }

    /// <summary>
    /// Each entry shows the hero at its max level and is greyed when RoleDataCenter reports the
    /// hero as not owned.
    /// </summary>
    private ItemInfo MakeItemInfo(int itemId)
    {
        return new ItemInfo
        {
            count = count++,
            itemType = (int)EmWindowType.Hero,
            itemId = itemId,
            itemLv =HeroDataCenter.GetHeroMaxLevel(itemId),
            isGrey = !RoleDataCenter.CheckHeroIsOwend(itemId),
            heroType = ItemInfo.HeroType.None
        };
    }

    public void OnTabSelected(int selectId)
    {
        CurryCamp = selectId;
        SetListData();
    }

    public void OnClickHero(object obj)
    {
        if (obj == null)
            return;
        var item = obj as UIChooseHeroItem;

        if (item == null)
            return;

        item.SetSelectedState(true);
        
        currySelectGridItem = item;
        VoidDelegate onPrevBtnFun = null;
        VoidDelegate onNextBtnFun = null;
        // A callback is passed only when a neighbour exists: with 5 heroes, index 0 gets no
        // previous and index 4 gets no next.
        if (currySelectGridItem.nDataIndex > 0)
        {
            onPrevBtnFun = OnPrevBtnFun;
        }
        if (currySelectGridItem.nDataIndex < CurryShowItemInfos.Count - 1)
        {
            onNextBtnFun = OnNextBtnFun;
        }
        // Keeps the detail panel's object so later previous and next steps can refresh it instead
        // of reopening it.
        SendRefreshObj = UIPanelManagerLocal.instance.OpenPanel("City/HeroStaticShowPanel", item.itemInfo.itemId, onPrevBtnFun, onNextBtnFun).gameObject;
    }

    private void OnPrevBtnFun()
    {
        NextOrPrev(false);
    }

    public void OnNextBtnFun()
    {
        NextOrPrev(true);
    }

    private void NextOrPrev(bool isNext)
    {
        if (currySelectGridItem != null)
        {
            // Index 2 moves to 3 for next and to 1 for previous; stepping below zero stops here.
            int dataIndex = currySelectGridItem.nDataIndex + (isNext ? 1 : -1);
            if (dataIndex < 0)
                return;

            var go = heroSuperGrid.GetItemObjectByDataIndex(dataIndex);

            // If the grid holds no object for that index, the step does nothing.
            if (go == null)
                return;

            // The selection moves to the neighbour before the null check, so a missing component
            // leaves currySelectGridItem null and further steps are ignored.
            currySelectGridItem = go.GetComponent<UIChooseHeroItem>();
            if (currySelectGridItem == null)
                return;

            VoidDelegate onPrevBtnFun = null;
            VoidDelegate onNextBtnFun = null;
            if (currySelectGridItem.nDataIndex > 0)
            {
                onPrevBtnFun = OnPrevBtnFun;
            }
            if (currySelectGridItem.nDataIndex < CurryShowItemInfos.Count - 1)
            {
                onNextBtnFun = OnNextBtnFun;
            }
            var item = go.GetComponent<UIChooseHeroItem>();
            if (item == null)
                return;
            // The three values go as a single object[] argument, which matches
            // RefreshShow(object[]); DontRequireReceiver avoids an error if no receiver is found.
            if(SendRefreshObj!= null)
                SendRefreshObj.SendMessage(refreshFunName, new object[] { item.itemInfo.itemId, onPrevBtnFun, onNextBtnFun }, SendMessageOptions.DontRequireReceiver);
        }
    }
}
