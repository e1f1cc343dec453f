/*
 * Puts the text passed as the first open argument into the help label and scrolls back to the top.
 * Without arguments the previous text stays.
 */
using UnityEngine;

/// <summary>
/// 帮助面板
/// </summary>
public class UIHelpPanel : UIPanelCtrlBase
{
    public UILabel lblHelpInfo;
    public UIScrollView scrollView;
    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            lblHelpInfo.text = (string)obj[0];
            scrollView.ResetPosition();
        }
    }
}
