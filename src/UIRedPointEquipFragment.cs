/*
 * Lights a fragment list item's marker when the item's fragment appears in the list of fragments
 * that can be combined. The marker starts hidden in Start, and OnDestroy unsubscribes
 * HandleRedPoint from eventkey.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 装备碎片红点组件
public class UIRedPointEquipFragment : MonoBehaviour
{
    public GameObject redPointImage;

    public string eventkey;

    private void Start()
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
            redPointImage.SetActive(false);
            return;
        }

        // Only a two-argument event is acted on. The second argument is the combinable-fragment
        // list, and the sibling EquipFragmentListItemCtrl's data is looked up in it; when that
        // data is null the marker keeps its state.
        if (paras.Length == 2)
        {
            EquipFragmentListItemCtrl equipFragmentListItemCtrl = this.gameObject.GetComponent<EquipFragmentListItemCtrl>();
            List<FragmentDataInfo> canCombanFragments = (List<FragmentDataInfo>)paras[1];
            if (equipFragmentListItemCtrl.equipFragmentData != null)
            {
                FragmentDataInfo equipFragmentData = equipFragmentListItemCtrl.equipFragmentData;
                if (canCombanFragments.Contains(equipFragmentData))
                {
                    redPointImage.SetActive(true);
                }
                else
                {
                    redPointImage.SetActive(false);
                }
            }
        }
    }
}
