using UnityEngine;

/// <summary>
/// Renames the club; instance is the open panel, told by OnNameSucceed when the server accepted
/// the new name, which closes it.
/// </summary>
public class ClubNamePanel : UIPanelCtrlBase
{
    public static ClubNamePanel instance;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void OnNameSucceed()
    {
        CloseClick();
    }
}
