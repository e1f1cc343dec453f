/*
 * Shows a red point driven by server red-point events. Once registered under eventkey,
 * HandleRedPoint receives a list of RedPointInfo and lights the image only when an entry's five
 * params all equal this instance's params. Registration happens in Awake when isEnabled is set, or
 * later through an explicit Register call. OnDestroy removes the subscriptions. OnPanelClose hides
 * the dot when the panel named in panelName closes.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 服务器下发其他界面红点
/// </summary>
public class UIRedPointServerDetail : MonoBehaviour {

    /// <summary>
    /// When false, Awake hides the dot and registers nothing, so Register must be called later to
    /// activate it.
    /// </summary>
    public bool isEnabled;
    /// <summary>
    /// 红点显示
    /// </summary>
    public GameObject redPointImage;
    /// <summary>
    /// 事件key
    /// </summary>
    public string eventkey;

    /// <summary>
    /// 面板名
    /// </summary>
    public string panelName;


    /// <summary>
    /// 参数1
    /// </summary>
    public long param1 = 0;
    /// <summary>
    /// 参数2
    /// </summary>
    public long param2 = 0;
    /// <summary>
    /// 参数3
    /// </summary>
    public long param3 = 0;
    /// <summary>
    /// 参数4
    /// </summary>
    public long param4 = 0;
    /// <summary>
    /// 参数5
    /// </summary>
    public long param5 = 0;



    /// <summary>
    /// 可以处理设置红点
    /// </summary>
    [HideInInspector]
    public bool canHandleRedPoint = true;

    /// <summary>
    /// Set by Register so that OnDestroy also unsubscribes instances that were registered by hand.
    /// </summary>
    private bool isRegistered;


    void Awake() {
        if (this.isEnabled) {
            Register();
        }
        else {
            redPointImage.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 可能该模块功能未开放，上级检测完后需要手动启动该功能
    /// </summary>
    public void Register() {
        if (!string.IsNullOrEmpty(eventkey)) {
            // Removing the handler before adding it keeps repeated Register calls from stacking
            // event subscriptions.
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate += OnPanelClose;
            isRegistered = true;
        }
    }




    void OnDestroy() {
        // Enabled instances and those registered by hand unsubscribe here.
        if (!this.isEnabled && !isRegistered) { 
            return;
        }
        if (!string.IsNullOrEmpty(eventkey)) {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
        }
    }



    public void HandleRedPoint(params object[] paras) {

        // While this is false, incoming events leave the dot exactly as it is.
        if (!canHandleRedPoint)
            return;

        // A missing payload, or a first argument that is not a RedPointInfo list, hides the dot.
        if (paras == null || paras.Length == 0) {
            redPointImage.SetActive(false);
        }
        else {
            List<RedPointInfo> redpointInfoList = paras[0] as List<RedPointInfo>;
            if (redpointInfoList == null) {
                redPointImage.SetActive(false);
                return;
            }

            bool isShow = false;
            foreach (RedPointInfo redpointInfo in redpointInfoList) {

                // All five params must match. For example, instance params (5,0,0,0,0) match an
                // entry (5,0,0,0,0) but not an entry (5,1,0,0,0). Any single match is enough to
                // light the dot.
                if (redpointInfo.param1 == this.param1
                    && redpointInfo.param2 == this.param2
                    && redpointInfo.param3 == this.param3
                    && redpointInfo.param4 == this.param4
                    && redpointInfo.param5 == this.param5) {
                    isShow = true;
                }
            }
            
            redPointImage.SetActive(isShow);
        }

    }

    /// <summary>
    /// Parameters left out default to 0. This only changes the values later events are matched
    /// against; it does not update the dot that is currently shown.
    /// </summary>
    public void SetDetail(long param1 = 0, long param2 = 0, long param3 = 0, long param4 = 0, long param5 = 0) {

        this.param1 = param1;
        this.param2 = param2;
        this.param3 = param3;
        this.param4 = param4;
        this.param5 = param5;
    }

    /// <summary>
    /// 当该面板被关闭
    /// </summary>
    /// <param name="paras">Params.面板名称</param>
    public void OnPanelClose(params object[] paras) {
        // Without a panelName, panel closes are ignored. Otherwise paras[0] is read as the name of
        // the closed panel.
        if (!string.IsNullOrEmpty(this.panelName)) {
            string closePanel = (string)paras[0];
            if (closePanel == this.panelName) {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
