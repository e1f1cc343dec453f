/*
 * Drives the bag window: on open it shows the equipment tab and subscribes OnBagUpdated to four
 * bag data types, and on close it drops those subscriptions. Each tab choice or data update
 * rebuilds shownList from the data centers and hands it to the grid. A grid click looks up the
 * clicked entry in shownList by its data index, so the list and the grid must stay in step.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bag: a tab each for equipment, items and fragments (equipment fragments, then hero
/// fragments), the grid of the tab's entries (UIBagItemDetail), and the detail tab of the entry
/// clicked. HideAllDetail closes the detail, which the detail tab's buttons do before they act.
/// </summary>
public class UIBagPanel : UIPanelCtrlBase
{
    public const int TAB_EQUIP = 0;
    public const int TAB_ITEM = 1;
    public const int TAB_FRAGMENT = 2;

    public UITabCtrl tabCtrl;
    public UISuperGrid itemGrid;
    public GameObject itemPrefab;
    public ItemDetailTab detailTab;

    List<object> shownList = new List<object>();

    protected override void _OnOpen(params object[] obj)
    {
        HideAllDetail();
        tabCtrl.SelectTab(TAB_EQUIP);
        // Each of the four data types calls OnBagUpdated when it arrives, which redraws whatever
        // tab is selected at that moment.
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.FRAGMENT_IN_SLOT, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated, true);
    }

    protected override void _OnClose()
    {
        // These removals must match the four requests in _OnOpen, or updates would keep reaching a
        // closed panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.FRAGMENT_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated);
    }

    void OnBagUpdated(params object[] objs)
    {
        OnTabSelected(tabCtrl.curSelect);
    }

    public void OnTabSelected(int select)
    {
        HideAllDetail();
        shownList.Clear();
        if (select == TAB_EQUIP)
        {
            shownList.AddRange(BagDataCenter.GetEquipsInBag().ConvertAll(e => (object)e));
        }
        else if (select == TAB_ITEM)
        {
            shownList.AddRange(BagDataCenter.GetItemsInBag().ConvertAll(e => (object)e));
        }
        else
        {
            // Equipment fragments come before hero fragments, so grid indexes on this tab follow
            // that order.
            shownList.AddRange(BagDataCenter.GetFragmentInBag().ConvertAll(e => (object)e));
            shownList.AddRange(HeroDataCenter.GetHeroDebrisData().ConvertAll(e => (object)e));
        }
        itemGrid.SetInfoList(shownList, itemPrefab, false, true);
        itemGrid.SetCallBackFunction(gameObject, "OnItemClicked");
    }

    public void OnItemClicked(UISuperGridItemCtrl item)
    {
        // An index outside shownList opens no detail.
        if (item.nDataIndex < 0 || item.nDataIndex >= shownList.Count)
        {
            return;
        }
        detailTab.gameObject.SetActive(true);
        detailTab.RefreshDetail(shownList[item.nDataIndex]);
    }

    public void HideAllDetail()
    {
        detailTab.gameObject.SetActive(false);
    }
}
