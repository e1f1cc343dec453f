/*
 * Shows or hides a red-point marker object in response to a single RedPointManager dispatcher
 * event named by eventkey, and hides it when the manager reports that the panel named panelName
 * closed. Awake registers only when isEnabled is set; otherwise the marker is hidden at once.
 * Register and UnRegister pair the dispatcher subscription with the static panelCloseDelegate, and
 * isRegistered lets OnDestroy also unregister components that were registered by hand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPoint : MonoBehaviour {
    //是否启用红点管理器
    public bool isEnabled;

    public GameObject redPointImage;

    //事件key
    public string eventkey;

    //关闭面板是事件key
    public string panelName;

    private bool isRegistered;

	// Use this for initialization
	void Awake () {
        if(!isEnabled)
        {
            redPointImage.gameObject.SetActive(false);
        }else
            Register();
	}

    public void Register()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate += OnPanelClose;
            isRegistered = true;
        }
    }

    public void UnRegister()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
        }
    }

    void OnDestroy()
    {
        // Enabled components and those registered by hand unregister here.
        if (!isEnabled && !isRegistered)
            return;
        UnRegister();
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras==null||paras.Length==0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // Only an Int32 first argument is acted on: a positive count shows the marker if
        // RedPointManager.IsShowRedPoint allows it, and zero or less hides it. Any other type is
        // only logged and leaves the marker unchanged.
        if(paras[0].GetType().ToString()=="System.Int32")
        {
            Int32 result = Convert.ToInt32(paras[0]);
            if (result > 0)
            {
                redPointImage.SetActive(RedPointManager.IsShowRedPoint());
            }
                
            else
                redPointImage.SetActive(false);
        }
        else
        {
            Debug.LogError( paras[0].GetType().ToString() +" eventkey "+eventkey+ " gameObject "+gameObject.name+" "+gameObject.transform.parent.name);
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        if(!string.IsNullOrEmpty(panelName))
        {
            string paneikey = (string)paras[0];
            if(paneikey==panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
