/*
 * Lights an activity marker when any server-pushed RedPointInfo for one of the tracked activity
 * IDs is lit. Awake subscribes, removing the dispatcher handler first so it is added once, and
 * OnDestroy unsubscribes and drops the update callback. Callers supply activityIDs through
 * SetActivityID and an optional refresh callback through SetDelegate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//号角推送服务器的红点用于活动
public class UIRedPointServerActivity : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;

    //关闭面板是事件key
    public string panelName;

    // 管心某些活动ID
    List<long> activityIDs;

    public delegate void UpdateActivityDataCallBack();
    /// <summary>
    /// Invoked on each non-empty server list before the marker is computed, so the owner can
    /// refresh its activity data.
    /// </summary>
    private UpdateActivityDataCallBack mUpdateDataCallback;

    // Use this for initialization
    void Awake()
    {
        Register();
    }

    public void Register()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate += OnPanelClose;
        }
    }

    void OnDestroy()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
        }
        this.mUpdateDataCallback = null;
    }

    public void SetDelegate(UpdateActivityDataCallBack callBack)
    {
        this.mUpdateDataCallback = callBack;
    }

    public void SetActivityID(List<long> list)
    {
        // The list is stored by reference and HandleRedPoint iterates it, so it must be set before
        // a non-empty server list arrives.
        this.activityIDs = list;
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
        if (infos != null && infos.Count > 0)
        {
            if(this.mUpdateDataCallback != null)
            {
                this.mUpdateDataCallback.Invoke();
            }
            bool show = false;
            // Scans every info against every tracked ID and stops at the first match whose isLight
            // is 1. Example: with IDs [10, 20], an info with param1 20 and isLight 1 shows the
            // marker, while param1 20 with isLight 0 keeps scanning. IsShowRedPoint is not
            // consulted here.
            foreach (RedPointInfo item in infos)
            {
                foreach (long activityID in this.activityIDs)
                {
                    if(activityID == item.param1)
                    {
                        if (item.isLight == 1)
                        {
                            show = true;
                            break;
                        }
                    }
                }
                if (show == true)
                    break;
            }


            redPointImage.SetActive(show);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        if (!string.IsNullOrEmpty(panelName))
        {
            string paneikey = (string)paras[0];
            if (paneikey == panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
