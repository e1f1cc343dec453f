/*
 * A task red point that starts hidden in Awake. Register subscribes HandleRedPoint, which shows
 * the dot whenever the event carries a non-empty RedPointInfo list, with no parameter matching. A
 * click opens the task panel, and OnDestroy unsubscribes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRedPointTask : MonoBehaviour {

    public GameObject redPointImage;
    public string eventkey;


    void Awake() {

        redPointImage.SetActive(false);

    }

    void OnDestroy() {
        if (!string.IsNullOrEmpty(eventkey)) {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
        }
    }

    public void HandleRedPoint(params object[] paras) {
        if (paras == null || paras.Length == 0) {
            this.redPointImage.SetActive(false);
            return;
        }

        List<RedPointInfo> redpointInfoList = paras[0] as List<RedPointInfo>;

        // Any entry at all lights the dot. An empty list or a payload of the wrong type hides it.
        if (redpointInfoList != null && redpointInfoList.Count > 0) {
            this.redPointImage.SetActive(true);
        }
        else {
            this.redPointImage.SetActive(false);
        }
    }

    public void OnBtnClick() {
        UIPanelManagerLocal.instance.OpenPanel("City/TaskPanel");
    }

    /// <summary>
    /// 可能该模块功能未开放，上级检测完后需要手动启动该功能
    /// </summary>
    public void Register() {
        if (!string.IsNullOrEmpty(eventkey)) {
            // Removing the handler before adding it keeps repeated Register calls from subscribing
            // twice.
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(this.eventkey, HandleRedPoint);
        }
    }




}
