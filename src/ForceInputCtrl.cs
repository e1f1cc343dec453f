using UnityEngine;

/// <summary>
/// The global input blocker: a full-screen panel that swallows touches while the game waits for a
/// platform login, a payment or a web request, with an optional tip. With a time it hides itself
/// after that many seconds, so a lost callback cannot lock the game.
/// </summary>
public class ForceInputCtrl : UIPanelCtrlBase
{
    public UILabel tipLabel;

    private bool hideOnClick = false;
    private float hideTime = 0f;

    public static void ShowForceInputPanel(bool show, string tip = null, bool clickToHide = false, float time = 0f)
    {
        if (show)
        {
            UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.ForceInputCtrl, tip, clickToHide, time);
        }
        else
        {
            Hide();
        }
    }

    public static void Hide()
    {
        if (IsActive())
        {
            UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.ForceInputCtrl);
        }
    }

    public static bool IsActive()
    {
        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.TryGetPanel(UIPanelDefine.ForceInputCtrl);
        return panel != null && panel.isUIActive;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        string tip = obj != null && obj.Length > 0 ? obj[0] as string : null;
        hideOnClick = obj != null && obj.Length > 1 && (bool)obj[1];
        float time = obj != null && obj.Length > 2 ? System.Convert.ToSingle(obj[2]) : 0f;
        hideTime = time > 0f ? Time.realtimeSinceStartup + time : 0f;
        if (tipLabel != null)
        {
            tipLabel.text = tip ?? string.Empty;
            tipLabel.gameObject.SetActive(!string.IsNullOrEmpty(tip));
        }
    }

    void Update()
    {
        if (hideTime > 0f && Time.realtimeSinceStartup >= hideTime)
        {
            hideTime = 0f;
            Hide();
        }
    }

    void OnClick()
    {
        if (hideOnClick)
        {
            Hide();
        }
    }
}
