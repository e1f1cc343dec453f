/*
 * Renders one row of the refine preview grid, where a row holds one attribute type and shows its
 * value at quality grades 2 to 6 in five colour-coded labels. The panel builds
 * ArtifactRefinePreviewData rows and hands them to the grid, which calls SetInfo for each row.
 * SetInfo first resets every label to a coloured dash, then fills only the grades that have data.
 * Rows with attType 301 ignore the row's dictionary and fetch each grade from ArtifactDataCenter,
 * using the artifact id the panel stored in the static curArtifactId.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactRefinePreviewItem : UISuperGridItemCtrl
{
    public GameObject objDoubleNumberBG;

    public UILabel lblAttType;//属性类型
    public UILabel lblGrade2Value;//蓝色品质属性值
    public UILabel lblGrade3Value;//紫色品质属性值
    public UILabel lblGrade4Value;//橙色品质属性值
    public UILabel lblGrade5Value;//红色品质属性值
    public UILabel lblGrade6Value;//红+1品质属性值

    ArtifactRefinePreviewData artifactRefineData = null;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        artifactRefineData = (ArtifactRefinePreviewData)data.mDataBase;
        InitLabelStr();
        // Odd-indexed rows (1, 3, 5...) show the alternate background, which gives striped rows.
        objDoubleNumberBG.SetActive(nDataIndex % 2 != 0);
        string tempStrAtt = string.Empty;
        // Read from the panel's static field, so the panel must set it before it fills the grid.
        int tempArtifactId = UIArtifactRefinePreviewPanel.curArtifactId;
        if (artifactRefineData.attType == 301)
        {
            // The first lookup (false, 0) only supplies the attribute type for the title. If it
            // returns null, the row keeps its placeholders and an empty title.
            ExclusiveTemplateVO tempVO = ArtifactDataCenter.GetExclusiveVOByArtifactIdAndGrade(tempArtifactId, false, 0);
            if (tempVO == null) return;
            tempStrAtt = StormLocalization.Get("EquipRefineType" + tempVO.attributeType) + StormLocalization.Get("EquipRefineExclusiveTypeIdenti");
            // Requests grades 2 to 7 in turn (2 + i for i from 0 to 5) and stops at the first
            // grade with no template. A returned grade that has no matching label is skipped.
            for (int i = 0; i < 6; i++)
            {
                string tempStr = string.Empty;
                tempVO = ArtifactDataCenter.GetExclusiveVOByArtifactIdAndGrade(tempArtifactId, true, 2 + i);
                if (tempVO == null) break;
                // The stored value is divided by 100 and shown as a percent, so 1250 becomes
                // "12.5%".
                tempStr = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(tempVO.attributeGrade), tempVO.attributeValue / 100f);
                if (tempVO.attributeGrade == 2)
                {
                    lblGrade2Value.text = tempStr;
                }
                else if (tempVO.attributeGrade == 3)
                {
                    lblGrade3Value.text = tempStr;
                }
                else if (tempVO.attributeGrade == 4)
                {
                    lblGrade4Value.text = tempStr;
                }
                else if (tempVO.attributeGrade == 5)
                {
                    lblGrade5Value.text = tempStr;
                }
                else if (tempVO.attributeGrade == 6)
                {
                    lblGrade6Value.text = tempStr;
                }
            }
        }
        else
        {
            tempStrAtt = StormLocalization.Get("EquipRefineType" + artifactRefineData.attType);
            // The panel keys each entry by its own attributeGrade, so the lookup by
            // vo.attributeGrade returns vo itself. Grades absent from the dictionary keep the
            // dash.
            foreach (var vo in artifactRefineData.artifactRefineDic.Values)
            {
                string tempStr = string.Empty;
                // Percent kinds are divided by 100 (350 shows as "3.5%"), while other kinds show
                // the raw integer.
                if (IsRefineAttIsPencent(artifactRefineData.artifactRefineDic[vo.attributeGrade].attributeType))
                {
                    tempStr = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(vo.attributeGrade), artifactRefineData.artifactRefineDic[vo.attributeGrade].attributeValue / 100f);
                }
                else 
                {
                    tempStr = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(vo.attributeGrade), artifactRefineData.artifactRefineDic[vo.attributeGrade].attributeValue);
                }
                if (vo.attributeGrade == 2)
                {
                    lblGrade2Value.text = tempStr;
                }
                else if (vo.attributeGrade == 3)
                {
                    lblGrade3Value.text = tempStr;
                }
                else if (vo.attributeGrade == 4)
                {
                    lblGrade4Value.text = tempStr;
                }
                else if (vo.attributeGrade == 5)
                {
                    lblGrade5Value.text = tempStr;
                }
                else if (vo.attributeGrade == 6)
                {
                    lblGrade6Value.text = tempStr;
                }
            }
        }
        // The title is written last, so the early return in the 301 branch leaves it as the empty
        // string set by InitLabelStr.
        lblAttType.text = tempStrAtt;
    }

    /// <summary>
    /// Gives every grade label a dash in that grade's quality colour, so grades without data still
    /// show a coloured placeholder. The trailing [-] closes the colour tag.
    /// </summary>
    private void InitLabelStr()
    {
        lblAttType.text = string.Empty;
        lblGrade2Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(2));
        lblGrade3Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(3));
        lblGrade4Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(4));
        lblGrade5Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(5));
        lblGrade6Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(6));
    }

    /// <summary>
    /// 精炼属性值是否是百分比
    /// </summary>
    private bool IsRefineAttIsPencent(int propKind)
    {
        // True when propKind falls inside one of three EquipPropType ranges (inclusive at both
        // ends) or equals 301. The ranges rely on the enum's numeric order.
        return (propKind >= (int)EquipPropType.GeneralAddCrit && propKind <= (int)EquipPropType.GeneralAddHit)
            || (propKind >= (int)EquipPropType.SpecialXImmuneAduiDamage && propKind <= (int)EquipPropType.SpecialXImmuneSpellDamage)
            || (propKind >= (int)EquipPropType.SpecialXAddSpellDamagePer && propKind <= (int)EquipPropType.SpecialXAddReduceCritResistPer)
            || propKind == 301;
    }
}

/// <summary>
/// One preview row. sortValue orders the rows in the panel, and attType picks both the title and
/// the branch taken in SetInfo.
/// </summary>
public class ArtifactRefinePreviewData
{
    //字典就包含五个颜色类型的属性
    public int attType;
    public int sortValue;
    /// <summary>
    /// Keyed by attributeGrade; the panel keeps only the first template it meets for each grade.
    /// </summary>
    public Dictionary<int, ArtifactRefineTemplateVO> artifactRefineDic = new Dictionary<int, ArtifactRefineTemplateVO>();
    public ArtifactRefinePreviewData(int sortValue,int attType)
    {
        this.sortValue = sortValue;
        this.attType = attType;
    }
}
