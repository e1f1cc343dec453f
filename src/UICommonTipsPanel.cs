using UnityEngine;

/// <summary>
/// 通用提示: a tip text shown at the world position it is opened with (text, then position); a tap
/// closes it.
/// </summary>
public class UICommonTipsPanel : UIPanelCtrlBase
{
    public UILabel lblTips;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        lblTips.text = (string)obj[0];
        transform.position = (Vector3)obj[1];
    }

    void OnClick()
    {
        CloseClick();
    }
}
