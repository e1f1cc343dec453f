/*
 * Shows one boss tab in a grid: SetInfo reads the BossInfo from the item data, looks up its
 * template and writes the localized boss name into both labels, and SetSelectedState swaps the
 * normal and selected name objects.
 */
using UnityEngine;

public class WorldBossTabItemCtrl : UISuperGridItemCtrl
{
    public GameObject objBossNameNormal;
    public GameObject objBossNameSlected;
    public UILabel lblBossNameNormal;
    public UILabel lblBossNameGrey;

    public BossInfo bossData;
    public WorldBossTemplateVO bossTempVO;

    private UISuperGridItemInfo gridData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Stored before SetSelectedState so the state is written back into this item's data.
        gridData = data;
        bossData = data.mDataBase as BossInfo;
        SetSelectedState(data.bSelectedState);
        if (bossData != null)
        {
            bossTempVO = WorldBossTemplateVODataCenter.GetTemplateVO(bossData.code);
            lblBossNameNormal.text = StormLocalization.Get(bossTempVO.bossNameId);
            lblBossNameGrey.text = StormLocalization.Get(bossTempVO.bossNameId);
        }
    }

    public override void SetSelectedState(bool tf)
    {
        if (gridData != null)
        {
            gridData.bSelectedState = tf;
        }
        objBossNameNormal.SetActive(!tf);
        objBossNameSlected.SetActive(tf);
        base.SetSelectedState(tf);
    }
}
