/*
 * Hosts two dialog variants and shows the one named by obj[0], a LogPanelType. The remaining
 * arguments are the message, the handler GameObject, and the OK and cancel message names, plus two
 * optional button labels. _panelType is kept so that SetClickFunc and SetIsTipBtn reach the same
 * variant that _OnOpen showed.
 */
using UnityEngine;

public class UILogPanel : UIPanelCtrlBase {
    public UILogPanelType01 logPanelType01;
    public UILogPanelType01 logPanelType02;

    private LogPanelType _panelType;

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        if (obj.Length > 0)
        {
            // With no arguments, _panelType keeps its previous value, which is the enum's zero
            // value on the first open.
            _panelType = (LogPanelType)obj[0];
        }
        if (_panelType == LogPanelType.type_01 && logPanelType01 != null)
        {
            logPanelType01.gameObject.SetActive(true);
            logPanelType02.gameObject.SetActive(false);
            // One to six arguments use the four-field form. Fewer than five arguments throw on
            // indexing, and a fifth or sixth element is ignored.
            if (obj.Length > 0 && obj.Length < 7)
            {
                logPanelType01.ShowNotice((string)obj[1], (GameObject)obj[2], (string)obj[3], (string)obj[4]);
            }
            else if (obj.Length >= 7)
            {
                // Seven or more arguments also pass obj[5] and obj[6] as the OK and cancel button
                // labels.
                logPanelType01.ShowNotice((string)obj[1], (GameObject)obj[2], (string)obj[3], (string)obj[4], (string)obj[5], (string)obj[6]);
            }
        }
        else if (_panelType == LogPanelType.type_02 && logPanelType02 != null)
        {
            logPanelType01.gameObject.SetActive(false);
            logPanelType02.gameObject.SetActive(true);
            if (obj.Length > 0 && obj.Length < 7)
            {
                logPanelType02.ShowNotice((string)obj[1], (GameObject)obj[2], (string)obj[3], (string)obj[4]);
            }
            else if (obj.Length >= 7)
            {
                logPanelType02.ShowNotice((string)obj[1], (GameObject)obj[2], (string)obj[3], (string)obj[4], (string)obj[5], (string)obj[6]);
            }
        }
    }

    /// <summary>
    /// This must be called after _OnOpen has set _panelType, or the callbacks go to the variant
    /// from the previous open.
    /// </summary>
    public void SetClickFunc(System.Action okfunc, System.Action cancelfunc) {
        if (_panelType == LogPanelType.type_01 && logPanelType01 != null)
        {
            logPanelType01.SetClickFunc(okfunc, cancelfunc);
        }
        else if ((_panelType == LogPanelType.type_02) && logPanelType02 != null) {
            logPanelType02.SetClickFunc(okfunc, cancelfunc);
        }
    }

    public void SetIsTipBtn(bool isShow, string isTipBtnType)
    {
        // Only the second variant gets the checkbox setting; with the first variant the call does
        // nothing.
        if (_panelType == LogPanelType.type_02)
        {
            logPanelType02.SetTipBtn(isShow, isTipBtnType);
        }
    }
}
