/*
 * Marks the bind prompt as seen on open; binding sets a flag and opens the registration panel, and
 * either button closes the prompt.
 */
using UnityEngine;

public class UIBindAccountPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        LevelManagerLogin.everOpendBindAccountPanel = true;
    }

    public void OnBindAccountClicked()
    {
        LevelManagerLogin.isBindAccountIng = true;
        UIPanelManagerLocal.instance.OpenPanel("Login/BindAccountRegistpanel");
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
