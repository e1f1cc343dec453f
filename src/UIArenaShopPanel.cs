/*
 * Shows the arena shop with three tabs: junior, senior and top. Each tab has its own
 * ShopDataCenter list and honor currency. OpenArenaShop creates a GridAdapter once, binds it to
 * the grid with an id-based item match, registers ShopBuyUpdata and selects the first tab.
 * OnTabSelected records the chosen tab, rebuilds the grid and animates the items. Any non-empty
 * SHOP_BUY reply rebuilds the current tab, whatever its shop type. The senior and top tabs show a
 * localized unlock tip when the arena level is too low, but their items are still listed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArenaShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UITabCtrl tabctrl;
    public GuideMountPointCtrl rewardGuideMountPoint;
    public UILabel shopUnlockTipLabel;

    private GridAdapter shopGridAdapter;
    /// <summary>
    /// The tab to rebuild when a buy reply arrives; RefreshShop recognises only the three arena
    /// values and logs an error for any other.
    /// </summary>
    private EmTabIndices curSelectedTab;
    public void OpenArenaShop()
    {
        this.gameObject.SetActive(true);
        rewardGuideMountPoint.gameObject.SetActive(false);

        // The adapter is added as a component only on the first opening and is reused afterwards,
        // so repeated openings don't stack components.
        if (shopGridAdapter == null) {
            shopGridAdapter = this.gameObject.AddComponent<GridAdapter>();
        }
        shopGridAdapter.Init(shopItemGrid, IsShopItemEquel);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        // Cleared before tab 0 is selected, so the value left over from a previous opening is not
        // used.
        curSelectedTab = EmTabIndices.None;
        tabctrl.SelectTab(0);
    }

    public void CloseArenaShop()
    {
        this.gameObject.SetActive(false); 
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    private void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    private bool IsShopItemEquel(object leftObj, object rightObj)
    {
        ShopData left = (ShopData)leftObj;
        ShopData right = (ShopData)rightObj;
        // If either side is null the result is false, so two null entries never count as equal.
        // Otherwise items match when their ids are equal.
        if (left == null || right == null) {
            return false;
        }

        if (left.id == right.id)
        {
            return true;
        }

        return false;
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
            return;

        RefreshShop();
    }

    private void RefreshShop()
    {
        string unlockTip = string.Empty;
        bool isUnlock = true;
        if (curSelectedTab == EmTabIndices.ArenaJuniorShop)
        {
            RefreshGrid(ShopDataCenter.arenaJuniorShopList);
            ShowMoneyType(EItemType.Honor);
        }
        else if (curSelectedTab == EmTabIndices.ArenaSeniorShop)
        {
            // For example, arenaLv 12 leaves isUnlock false and shows the senior tip, while 13 or
            // more clears it. The top tab needs 14.
            isUnlock = ArenaDataCenter.arenaLv >= 13;
            unlockTip = "Arena_UnlockSeniorShopTip";
            RefreshGrid(ShopDataCenter.arenaSeniorShopList);
            ShowMoneyType(EItemType.MiddleHonor);
        }
        else if (curSelectedTab == EmTabIndices.ArenaTopShop)
        {
            isUnlock = ArenaDataCenter.arenaLv >= 14;
            unlockTip = "Arena_UnlockTopShopTip";
            RefreshGrid(ShopDataCenter.arenaTopShopList);
            ShowMoneyType(EItemType.AdvanceHonor);
        }
        else
        {
            Debug.LogError("unknown index");
        }

        // The junior tab and unknown tabs keep isUnlock true, so the label is emptied for them.
        shopUnlockTipLabel.text = isUnlock ? string.Empty : StormLocalization.Get(unlockTip);
    }

    private void ShowMoneyType(EItemType moneyType)
    {
        // The currency shown is set on the panel registered as City/CombineShopPanel, not on this
        // component.
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.GetPanel("City/CombineShopPanel");
        UIMoneyPanel.ShowMoney(panel, moneyType);
    }

    private void SetRewardShopGuideMountpoint()
    {
        List<ShopData> list = ShopDataCenter.rewardShopList;
        if (list.Count > 0)
        {
            UIShopItemDetail shopItemCtrol = shopItemGrid.itemObjList[0].GetComponent<UIShopItemDetail>();
            rewardGuideMountPoint.bindOjbect = shopItemCtrol.gameObject;
            rewardGuideMountPoint.transform.position = rewardGuideMountPoint.bindOjbect.transform.position;
            rewardGuideMountPoint.gameObject.SetActive(true);
        }
    }

    public void OnTabSelected(int selectedId)
    {
        curSelectedTab = tabctrl.GetCellStringIndex(selectedId);
        RefreshShop();
        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public void RefreshGrid(List<ShopData> list)
    {
        if (list == null || list.Count == 0)
        {
            shopGridAdapter.ClearObjList();
            return;
        }

        // Sorts the list it is given in place, so the ShopDataCenter list for that tab is
        // reordered as well.
        list.Sort();
        shopGridAdapter.SetInfoList(list, shopItemPerfab, this.gameObject, "OnShopItemClick");
    }

    private void OnShopItemClick(UIShopItemDetail itemDetail)
    {
        TDDebug.LogUI("OnShopItemClick");
    }
}
