/*
 * Shows a red point on an ornament pack item when its template is in the event's list. Start hides
 * the marker and subscribes to eventkey, and OnDestroy unsubscribes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 神兵背包红点提示
/// </summary>
public class UIRedPointOrnementPackItem : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;



    // Use this for initialization
    void Start()
    {
        redPointImage.SetActive(false);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(this.eventkey, HandleRedPoint);
    }

    private void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            this.redPointImage.SetActive(false);
            return;
        }

        // Only two-argument events count. The second is a list of OrnamentsTemplateVO compared
        // against itemCtrl.ornamentData.ornamentsTempVO, so a missing controller, list or ornament
        // data hides the marker before any lookup.
        if (paras.Length == 2)
        {
            OrnamentPackItemCtrl itemCtrl = this.gameObject.GetComponent<OrnamentPackItemCtrl>();
            List<OrnamentsTemplateVO> datas = (List<OrnamentsTemplateVO>)paras[1];
            if(itemCtrl == null || datas == null)
            {
                this.redPointImage.SetActive(false);
                return;
            }
            if(itemCtrl.ornamentData == null)
            {
                this.redPointImage.SetActive(false);
                return;
            }

            // The match uses the list's Contains, which relies on the template type's Equals.
            if (datas.Contains(itemCtrl.ornamentData.ornamentsTempVO))
            {
                this.redPointImage.SetActive(true);
            }
            else
            {
                this.redPointImage.SetActive(false);
            }
        }
    }
}
