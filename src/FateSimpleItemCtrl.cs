/*
 * Shows one fate entry in a dynamic list as a single colored name. SetData takes the shared
 * List<FateItemData> and an index, and logs and stops on a wrong list type or an out-of-range
 * index. The localized story name gets the light color if obtained, otherwise the dark one.
 */
using System.Collections.Generic;
using UnityEngine;

public class FateSimpleItemCtrl : UIDynamicListItemCtrlBase
{
    public string fateNameDarkColor;
    public string fateNameLightColor;
    public UILabel textLabel;

    public override void SetData(int dataIndex, object _dataList)
    {
        List<FateItemData> listData = _dataList as List<FateItemData>;
        if (listData == null)
        {
            Debug.LogError("dataList is null");
            return;
        }
        if (dataIndex < 0 || dataIndex >= listData.Count)
        {
            Debug.LogError("dataIndex is out of range");
            return;
        }
        FateItemData itemData = listData[dataIndex];
        // Entries without a template leave the label's previous text.
        if (itemData.fateTmpl == null)
        {
            return;
        }

        string nameColor = string.Empty;
        if (itemData.hasGot)
        {
            nameColor = fateNameLightColor;
        }
        else
        {
            nameColor = fateNameDarkColor;
        }
        textLabel.text = string.Format("[{0}]{1}[-]", nameColor, StormLocalization.Get(itemData.fateTmpl.storyNameID));
    }
}
