/*
 * Swaps a function-open task view for a red point. When the event reports a positive count, the
 * marker shows, taskGo hides and the button is disabled; otherwise the reverse happens. Awake
 * hides the marker and subscribes once, removing any earlier subscription first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 功能开启任务红点
/// </summary>
public class UIRedPointNewFunction : MonoBehaviour {

    public GameObject taskGo;
    public GameObject redPointImage;
    public UIButton3 button;
    //事件key
    public string eventkey;

    void Awake()
    {
        redPointImage.SetActive(false);
        if (!string.IsNullOrEmpty(this.eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(this.eventkey, HandleRedPoint);
        }
    }

    void OnDestroy()
    {
        if (!string.IsNullOrEmpty(this.eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
        }
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            this.redPointImage.SetActive(false);
            this.taskGo.SetActive(true);
            this.button.isEnabled = true;
            return;
        }

        // The first argument must be a boxed int because it is unboxed directly. An empty argument
        // list restores the task view in the same way as a zero count.
        int count = (int)paras[0];
        if (count > 0)
        {
            this.redPointImage.SetActive(true);
            this.taskGo.SetActive(false);
            this.button.isEnabled = false;
        }
        else
        {
            this.redPointImage.SetActive(false);
            this.taskGo.SetActive(true);
            this.button.isEnabled = true;
        }
    }
}
