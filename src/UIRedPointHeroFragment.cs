/*
 * Marks a hero-fragment list item when its fragment data is among those an event reports. Awake
 * hides the marker and calls Register, which removes any existing subscription before adding one,
 * so repeated calls leave a single handler. OnDestroy unsubscribes when eventkey is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIRedPointHeroFragment : MonoBehaviour
{
    public GameObject redPointImage;
    public string eventkey;
    void Awake()
    {
        redPointImage.SetActive(false);
        Register();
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
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        HeroDebrisListItemCtrl listCtrl = this.gameObject.GetComponent<HeroDebrisListItemCtrl>();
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

        // Expects a count and a list. The marker shows only when the count is positive and the
        // sibling HeroDebrisListItemCtrl's data is in the list; for example, count 0 hides it even
        // if the item is listed.
        int haveCount = (int)paras[0];
        List<HeroDebrisData> datas = (List<HeroDebrisData>)paras[1];
        if (haveCount > 0)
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
