/*
 * Shows a red point on hero list items or equipment slots when the related hero is in a list of
 * upgradable heroes. Start subscribes HandleRedPoint to eventkey, and OnDestroy removes it. The
 * event's argument count selects the mode: two arguments check the HeroListItemCtrl on this
 * object, and three check the hero currently shown in UIHeroInfoPanel's attribute page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 将军装备红点组件
/// </summary>
public class UIRedPointHeroEquip : MonoBehaviour {

    public GameObject redPointImage;
    public string eventkey;


    void Start()
    {
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, this.HandleRedPoint);
    }


    void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(this.eventkey, HandleRedPoint);
    }

    private void UpdateRedPoint(bool show)
    {
        this.redPointImage.SetActive(show);
    }
    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            UpdateRedPoint(false);
            return;
        }

        // 将军红点 有做将军装备或者有做将军装备升级 

        bool resultShow = false;
        // Two arguments select list-item mode, where the second argument is the hero list; a
        // missing controller, missing data or an empty list all hide the marker.
        if (paras.Length == 2)
        {
            List<HeroData> mUpLevelHeros = (List<HeroData>)paras[1];
            HeroListItemCtrl itemCtrl = this.gameObject.GetComponent<HeroListItemCtrl>();
            if(itemCtrl == null || itemCtrl.data == null)
            {
                resultShow = false;
            }else if (mUpLevelHeros == null || mUpLevelHeros.Count == 0)
            {
                resultShow = false;
            }else if (mUpLevelHeros.Contains(itemCtrl.data))
            {
                resultShow = true;
            }
            else
            {
                resultShow = false;
            }
            UpdateRedPoint(resultShow);
        }
        else if (paras.Length == 3)
        {
            // Three arguments select slot mode. This object needs an EquipSlotCtrl, but the hero
            // comes from UIHeroInfoPanel.instance, so that panel must exist when the event fires.
            // Other argument counts change nothing.
            List<HeroData> mUpLevelHeros = (List<HeroData>)paras[1];
            EquipSlotCtrl ctrl = this.gameObject.GetComponent<EquipSlotCtrl>();
            if (ctrl == null)
            {
                resultShow = false;
            }
            else
            {
                HeroData equipHero = UIHeroInfoPanel.instance.attributePage.GetData();
                if (equipHero == null)
                {
                    resultShow = false;
                }
                else if (mUpLevelHeros == null || mUpLevelHeros.Count == 0)
                {
                    resultShow = false;
                }
                else
                {
                    resultShow = mUpLevelHeros.Contains(equipHero);
                }
            }
            UpdateRedPoint(resultShow);
        }
    }
}
