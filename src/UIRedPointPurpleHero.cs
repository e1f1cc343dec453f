/*
 * Marks a hero list item when its HeroData is in the list an event reports, and on every event
 * first asks the assigned listItemCtrl to refresh its level-up mark. Awake only hides the marker.
 * Subscription happens through Register, which drops any earlier subscription before adding one,
 * and OnDestroy unsubscribes when eventkey is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPointPurpleHero : MonoBehaviour {

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;

    public HeroListItemCtrl listItemCtrl;

    void Awake()
    {
        redPointImage.SetActive(false);
    }

    private void OnDestroy()
    {
        if (!string.IsNullOrEmpty(this.eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
        }
    }
    public void HandleRedPoint(params object[] paras)
    {
        // Runs before the argument checks, so the level-up mark is refreshed even for empty
        // events.
        listItemCtrl.RefreshLevelUpMark();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        HeroListItemCtrl listCtrl = this.gameObject.GetComponent<HeroListItemCtrl>();
        if (listCtrl.data == null)
        {
            this.redPointImage.SetActive(false);
            return;
        }

        if (paras.Length != 2)
        {
            this.redPointImage.SetActive(false);
            return;
        }

        // Needs exactly a count and a hero list. The marker shows only for a positive count with
        // this item's data in the list.
        int havcCount = (int)paras[0];
        List<HeroData> datas = (List<HeroData>)paras[1];
        if (havcCount > 0)
        {
            if (datas.Contains(listCtrl.data))
            {
                this.redPointImage.SetActive(true);
            }
            else
            {
                this.redPointImage.SetActive(false);
            }
        }
        else
        {
            this.redPointImage.SetActive(false);
        }
    }


    public void Register()
    {
        if (!string.IsNullOrEmpty(this.eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(this.eventkey, HandleRedPoint);
        }
    }





}
