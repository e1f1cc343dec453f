/*
 * Shows a red point on an arena hero item when its hero is in the list an event reports. Start
 * hides the marker, and OnDestroy unsubscribes from eventkey.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRedPointPvpHaveStorngHero : MonoBehaviour
{

    //红点显示
    public GameObject redPointImage;

    //事件key
    public string eventkey;



    // Use this for initialization
    void Start()
    {
        redPointImage.SetActive(false);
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

        ArenaHeroItemCtrl item = this.gameObject.GetComponent<ArenaHeroItemCtrl>();
        if (item == null || item.heroData == null)
        {
            this.redPointImage.SetActive(false);
            return;
        }

        if (paras.Length != 2)
        {
            this.redPointImage.SetActive(false);
            return;
        }

        // The first argument is not read here. With two arguments, only whether
        // ArenaHeroItemCtrl.heroData is in the second one decides the marker.
        List<HeroData> datas = (List<HeroData>)paras[1];
        if (datas.Contains(item.heroData))
        {
            this.redPointImage.SetActive(true);
        }
        else
        {
            this.redPointImage.SetActive(false);
        }
    }
}
