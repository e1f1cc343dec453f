/*
 * Container with three tabs: normal login, normal register and phone register. Selecting a tab
 * shows its sub-panel and hides the other two.
 */
using UnityEngine;

public class UILoginAndRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;

    public UINormalLoginpanel normalLoginPanel;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;

    public UILoginAndRegistpanel thisPanel;

    void Awake ()
    {
        thisPanel = GetComponent<UILoginAndRegistpanel>();
    }

    public void OnReturnLoginRegistClicked()
    {
        // Return closes this container and reopens the login-type chooser.
        UIPanelManagerLocal.instance.ClosePanel("Login/LoginAndRegistpanel");
        UIPanelManagerLocal.instance.OpenPanel("Login/ChooseLoginTypePanel");
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        // obj[0] must be a boxed int tab index; with no argument, tab 0 opens.
        if (obj != null && obj.Length > 0)
        {
            int tabIndex = (int)obj[0];
            uiTab.SelectTab(tabIndex);
            return;
        }
        uiTab.SelectTab(0);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void OnTabSelected(int index)
    {
        switch (index)
        {
            case 0:
                // The login sub-panel gets this container so its register button can switch to tab
                // 1.
                normalLoginPanel.OnOpenPanel(thisPanel);
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 1:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 2:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
        }
    }
}
