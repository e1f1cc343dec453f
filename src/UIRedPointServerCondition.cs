/*
 * Server red point filtered by five parameters: the marker follows only the RedPointInfo whose
 * param1 to param5 all equal this component's values. Awake subscribes through Register, which
 * removes the dispatcher handler first and then adds OnPanelClose to panelCloseDelegate;
 * UnRegister and OnDestroy undo both. SetParams replaces all five filters, and any it omits become
 * 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//筛选参数推送服务器的红点
public class UIRedPointServerCondition : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;

    //关闭面板是事件key
    public string panelName;

    public long param1;
    public long param2;
    public long param3;
    public long param4;
    public long param5;

    // Use this for initialization
    void Awake()
    {
        Register();
    }

    /// <summary>
    /// Changing the filters does not re-evaluate the marker; the next event applies them.
    /// </summary>
    public void SetParams(long param1 = 0, long param2 = 0, long param3 = 0, long param4 = 0, long param5 = 0)
    {
        this.param1 = param1;
        this.param2 = param2;
        this.param3 = param3;
        this.param4 = param4;
        this.param5 = param5;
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
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // An Int32 count bypasses the filters entirely: positive shows the marker, and zero or
        // less hides it.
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
        }
        else
        {
            List<RedPointInfo> infos = paras[0] as List<RedPointInfo>;
            if (infos != null && infos.Count > 0)
            {
                // Each non-matching entry hides the marker, and the first full match sets it from
                // IsShowRedPoint and its own isLight, then stops. Example: filters (3,0,0,0,0)
                // with infos [(1,0,0,0,0), (3,0,0,0,0 with isLight 1)] first hide and then show
                // the marker; with no match at all the marker ends hidden.
                foreach (RedPointInfo item in infos)
                {
                    if(item.param1 == param1 && item.param2 == param2 && item.param3 == param3 && item.param4 == param4 && item.param5 == param5)
                    {
                        redPointImage.SetActive(RedPointManager.IsShowRedPoint() && item.isLight == 1);
                        break;
                    }
                    else
                    {
                        redPointImage.SetActive(false);
                    }
                }
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        if (!string.IsNullOrEmpty(panelName))
        {
            // Hides the marker when the panel name passed first equals panelName; the filters are
            // left untouched.
            string paneikey = (string)paras[0];
            if (paneikey == panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
