using UnityEngine;

/// <summary>
/// The shop ("City/TotalShop"): one shop tab at a time (gold, discount, gift, ...), in the order
/// the tab bar lists them. The open argument picks the tab (0 when none is given); the city's
/// shop button opens the first tab, the VIP gift tab opens tab 2.
/// </summary>
public class UITotalShop : UIPanelCtrlBase
{
    public UIShopTab[] tabs;
    public UITabCtrl tabCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tabCtrl.SelectTab(obj.Length > 0 ? (int)obj[0] : 0);
    }

    protected override void _OnClose()
    {
        HideAllTab();
        base._OnClose();
    }

    public void OnTabSelected(int selectedId)
    {
        // Every tab is closed before one opens, so only one shop tab is active at a time.
        HideAllTab();
        tabs[selectedId].OnOpen();
    }

    private void HideAllTab()
    {
        foreach (UIShopTab tab in tabs)
        {
            tab.OnClose();
        }
    }
}
