/*
 * Static handle to a single dimming panel. Show places it one depth below a target UIPanel and
 * activates it, Hide deactivates it, and a click on it asks the target's UIPanelCtrlBase to close.
 * instance is set in Awake and cleared in OnDestroy, so the static methods do nothing while no
 * panel exists.
 */
using UnityEngine;

public class UIBlackPanel : MonoBehaviour
{
    public static UIPanel myUIPanel;
    public static UIBlackPanel instance;
    public static UIPanel targetPanel;

    public UIBlackPanel()
    {
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public static void Hide()
    {
        if (instance == null)
            return;
        if (instance.gameObject.activeInHierarchy)
        {
            instance.gameObject.SetActive(false);
        }
    }

    public static void Show(Transform trans)
    {
        if (instance == null)
            return;
        // Unlike Show(UIPanel), this overload returns before recording the target when no instance
        // exists.
        targetPanel = trans.GetComponent<UIPanel>();
        Show(targetPanel);
    }

    public static void Show(UIPanel uiPanel)
    {
        // Recorded before the instance check, so OnClick later sees the latest target.
        targetPanel = uiPanel;
        if (instance == null)
            return;

        if (myUIPanel == null)
            myUIPanel = instance.GetComponent<UIPanel>();

        // Example: target depth 10 puts this panel at 9, just behind it. With no target it goes to
        // 100.
        if (uiPanel != null)
            myUIPanel.depth = uiPanel.depth - 1;
        else
            myUIPanel.depth = 100;

        if (!instance.gameObject.activeInHierarchy)
        {
            instance.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Does nothing when there is no target or the target has no UIPanelCtrlBase.
    /// </summary>
    public void OnClick()
    {
        UIPanelCtrlBase ctrlPanel = null;
        if (targetPanel != null)
        {
            ctrlPanel = targetPanel.GetComponent<UIPanelCtrlBase>();
        }

        if (ctrlPanel != null)
        {
            ctrlPanel.CloseClick();
        }
    }
}
