/*
 * Base red point for server-pushed state: it follows one dispatcher event named by eventkey and
 * hides the marker when the panel named panelName closes. Register first removes the dispatcher
 * handler, so repeated calls subscribe it once, then adds OnPanelClose to the static
 * panelCloseDelegate; UnRegister and OnDestroy undo both. HandleRedPoint is virtual, and
 * UIRedPointBlackMarket overrides it. The GOLDMETALLURGY key gets extra Debug.Log output along the
 * way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//号角推送服务器的红点
public class UIRedPointServer : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;

    //关闭面板是事件key
    public string panelName;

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
        UnRegister();
    }

    public virtual void HandleRedPoint(params object[] paras)
    {
        if(eventkey == EmRedPointType.GOLDMETALLURGY.ToString())
        {
            Debug.Log(eventkey);
        }
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // An Int32 first argument is a count: above zero shows the marker and zero or less hides
        // it, without consulting IsShowRedPoint.
        if (paras[0].GetType().ToString() == 1.GetType().ToString())
        {
            Int32 result = (Int32)paras[0];
            if (result > 0)
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
            if (eventkey == EmRedPointType.GOLDMETALLURGY.ToString() )
            {
                Debug.Log(eventkey + ":" + result);
            }
        }
        else
        {
            // Otherwise the argument is read as a RedPointInfo list, and only its first entry
            // matters. isLight 1 shows the marker if RedPointManager.IsShowRedPoint allows it, and
            // any other value hides it. A null, empty or differently typed argument hides it too.
            List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
            if (infos != null && infos.Count > 0)
            {
                if (infos[0].isLight == 1)
                {
                    redPointImage.SetActive(RedPointManager.IsShowRedPoint());
                    
                }
                else
                {
                    redPointImage.SetActive(false);
                    
                }
                if (eventkey == EmRedPointType.GOLDMETALLURGY.ToString() )
                {
                    Debug.Log(eventkey + ":" + infos[0].isLight);
                }
            }
            else
            {
                redPointImage.SetActive(false);
                if (eventkey == EmRedPointType.GOLDMETALLURGY.ToString() )
                {
                    Debug.Log(eventkey + ": none");
                }
            }
            
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        if (!string.IsNullOrEmpty(panelName))
        {
            // The first argument is cast to string, so panel-close notifications must pass the
            // panel name first.
            string paneikey = (string)paras[0];
            if (paneikey == panelName)
            {
                redPointImage.gameObject.SetActive(false);

            }
        }
    }
}
