/*
 * Builds, once, the hero portrait controls for the start screen: the existing itemPrefab is the
 * first entry and clones fill the rest up to StaticDataCenter.maxFormationSize.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanelStartHeroCtrlCreator : MonoBehaviour
{
    public HeroPortraitCtrl itemPrefab;
    public UIGrid gridCtrl;

    private bool hasCreated;
    private List<HeroPortraitCtrl> heroCtrls = new List<HeroPortraitCtrl>();

    public List<HeroPortraitCtrl> Create()
    {
        if (!hasCreated)
        {
            hasCreated = true;

            heroCtrls.Clear();
            int minCount = StaticDataCenter.maxFormationSize;
            // 添加原来itempre副本中的英雄
            heroCtrls.Add(itemPrefab);
            // A formation size of 6 gives itemPrefab plus 5 clones named HeroPortraitCtrl2 to
            // HeroPortraitCtrl6; a size of 1 or less leaves only itemPrefab.
            for (int i = 1; i < minCount; i++) // 增加数量
            {
                var ins = Object.Instantiate(itemPrefab);
                ins.name = string.Format("HeroPortraitCtrl{0}", i + 1);
                ins.transform.SetParent(this.transform);
                ins.transform.localPosition = Vector3.zero;
                ins.transform.localRotation = Quaternion.identity;
                ins.transform.localScale = itemPrefab.transform.localScale;
                heroCtrls.Add(ins);
            }

            gridCtrl.Reposition();
        }

        // Later calls return the same list without rebuilding.
        return heroCtrls;
    }
}
