/*
 * Grid cell for one drop entry: SetInfo casts the cell data to TreasureDropItemData and fills in
 * the icon and count.
 */
using UnityEngine;

public class TreasureDropItemCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// 道具名称
    /// </summary>
    public UILabel lblName;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabel lblNum;
    public UIIconCtrl itemCtrl;
    public TreasureDropItemData dropData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        dropData = (TreasureDropItemData)(data.mDataBase);
        SetUIInfo();
    }

    void SetUIInfo()
    {
        lblName.text = string.Empty;
        // The name label is always cleared; on null data, the icon and count keep what they showed
        // before.
        if (dropData == null)
        {
            return;
        }
        itemCtrl.SetInfoWithJudge((int)dropData.type, dropData.id);      
        lblNum.text = dropData.itemWillGetNum.ToString();
    }
}
