/*
 * A grid cell listing one operation activity by name, with a selection highlight toggled by the
 * grid.
 */
using UnityEngine;

public class UITencentHallItem : UISuperGridItemCtrl
{
    public UILabel title;

    public OperationActiviyData operationData;

    public GameObject selected;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The highlight is cleared on every reuse of the cell. The title is left unchanged when
        // the data or its activityListData is null.
        selected.SetActive(false);
        operationData = data.mDataBase as OperationActiviyData;
        if (operationData != null)
        {
            if (operationData.activityListData == null)
            {
                return;
            }

            title.text = operationData.activityListData.activityName;
        }
    }

    public override void SetSelectedState(bool tf)
    {
        base.SetSelectedState(tf);
        selected.SetActive(tf);
    }
}
