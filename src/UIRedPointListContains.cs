/*
 * Shows a marker only when an event's list of IDs contains this component's containId and the
 * event's count is positive. Start hides it, and OnDestroy unsubscribes from eventkey.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 显示红点需要加载列表以及服务器列表都包含某个ID
/// </summary>
public class UIRedPointListContains : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;

    //需要包含的ID
    public int containId;

    // Use this for initialization
    void Start () {
        redPointImage.SetActive(false);
    }

    private void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
    }

    public void HandleRedPoint(params object[] paras)
    {
        if(paras==null||paras.Length==0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // Events with other than two arguments leave the marker as it is. Example: count 2 and IDs
        // [5, 7] with containId 7 shows the marker, while count 0 hides it.
        if(paras.Length==2)
        {
            int count = (int)paras[0];
            List<int> containIds = (List<int>)paras[1];
            if(count>0)
            {
                if (containIds.Contains(containId))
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
                redPointImage.SetActive(false);
            }
                
        }
    }


}
