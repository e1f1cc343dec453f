/*
 * Manages a two-tab account-binding registration panel. The first open argument selects the tab,
 * defaulting to 0. Selecting a tab opens its sub-panel and closes the other.
 */
using UnityEngine;

public class UIBindAccountRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        if (obj != null && obj.Length > 0)
        {
            // The argument must be a boxed int; any other type makes the cast throw.
            int tabIndex=(int)obj[0];
            uiTab.SelectTab(tabIndex);
        }
        else
        {
            uiTab.SelectTab(0);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void OnTabSelected(int index)
    {
        // Indices other than 0 and 1 leave both sub-panels unchanged.
        switch (index)
        {
            case 0:
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 1:
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
        }

    }
}
