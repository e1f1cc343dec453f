/*
 * Fills one refine attribute row: a localized attribute name with its icon, and a value equal to
 * the current refine value plus the base value scaled by the star level.
 */
using UnityEngine;

// 装备精炼属性控件；
public class EquipRefiningAtt : MonoBehaviour
{
    public UILabel lblAtt;
    public UILabel lblValue;

    public void SetData(int valueType, int curValue, int baseValue, int starLev)
    {
        string title = "EquipRefineType" + valueType;
        lblAtt.text = StormLocalization.Get(title) + ":";
        lblValue.text = (curValue + GetTotal(starLev, baseValue)).ToString();

        MUtils.AddAttrIcon(lblAtt.gameObject, title);
    }

    // 等级累加基础属性函数
    private int GetTotal(int grade, int baseValue)
    {
        // A star level of 0 or below adds nothing, so the label shows curValue alone.
        if (grade <= 0)
        {
            return 0;
        }

        float total = 0;

        // 1 到 curLevel - 1里各级的加成，逐级累加
        while (grade > 1)
        {
            SuccinctslimitTemplateVO succinctslimitTemplateVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(grade - 1);
            if (succinctslimitTemplateVO != null)
            {
                // Each level from 1 to grade-1 adds 1 plus its limit template's percent, and a
                // missing template adds nothing; grade 3 gives 1 + (1+p1) + (1+p2).
                total += 1 + StaticDataCenter.GetPercent(succinctslimitTemplateVO.succinctStagelimit);
            }
            grade--;
        }

        // curLevel等级加1倍
        total += 1;

        float attValue = baseValue * total;
        // The float product is truncated toward zero.
        return (int)attValue;
    }

}
