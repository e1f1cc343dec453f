using UnityEngine;

/// <summary>
/// One fragment cell of the grab panel's fragment page: its icon and how many the player owns.
/// </summary>
public class UIOrnamentPickSuiPianItem : UISuperGridItemCtrl
{
    public UIIconCtrl iconCtrl;
    public UILabel lblOwnCount;

    [HideInInspector]
    public OrnamentsTemplateVO chipVO;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        chipVO = data.mDataBase as OrnamentsTemplateVO;
        if (chipVO == null)
        {
            return;
        }
        iconCtrl.SetOrnamentChipTempVO(chipVO);
        lblOwnCount.text = OrnamentDataCenter.GetOrnamentChipCount(chipVO.ornamentsID).ToString();
    }
}
