/*
 * Fills five level labels from entries 0–4 of an artifact's StrengPropList and, in the
 * one-argument overload, up to five name/value rows that list only nonzero attribute bonuses.
 * advanceNeedLv comes from a grade template's advanceNeedFiveLv and drives both the "LV.x/y" text
 * and GetCanAdvance. One of the SetFiveProperty overloads must run before GetCanAdvance, because
 * both read the stored artifact.
 */
using UnityEngine;

public class UIArtifactFiveElementsProperty : MonoBehaviour
{
    public UILabel fiveElementLv1;
    public UILabel fiveElementLv2;
    public UILabel fiveElementLv3;
    public UILabel fiveElementLv4;
    public UILabel fiveElementLv5;

    public UILabel property1;
    public UILabel property1num;
    public UILabel property2;
    public UILabel property2num;
    public UILabel property3;
    public UILabel property3num;
    public UILabel property4;
    public UILabel property4num;
    public UILabel property5;
    public UILabel property5num;

    private int advanceNeedLv = 0;                  //进阶所需全强化等级
    private bool isShowNeedLv = false;              //是否显示 /全强化等级
    private ArtifactDataInfo artifactDataInfo;      //神器信息
    private ArtifactDataInfo previewArtifactDataInfo;      //神器信息
    /// <summary>
    /// A null label or an index past the list's count leaves the label as it was. Example:
    /// propLevel 7 and a need of 10 give "LV.7/10" when isShowNeedLv is set, otherwise "LV.7".
    /// </summary>
    void SetFiveElementLv(UILabel uiLabel,int index)
    {
        if (index < artifactDataInfo.artifactBagInfo.StrengPropList.Count && uiLabel != null)
        {
            uiLabel.text = isShowNeedLv ? string.Format("LV.{0}/{1}", artifactDataInfo.artifactBagInfo.StrengPropList[index].propLevel, advanceNeedLv) : string.Format("LV.{0}", artifactDataInfo.artifactBagInfo.StrengPropList[index].propLevel);      
        }
    }

    /// <summary>
    /// 是否能进阶
    /// </summary>
    public bool GetCanAdvance()
    {
        // True only if every entry is at least advanceNeedLv; an empty list returns true.
        for(int i=0;i<artifactDataInfo.artifactBagInfo.StrengPropList.Count;i++)
        {
            if(artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel < advanceNeedLv)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Looks up the five-level template for the entry whose propKind equals type and returns its
    /// attributeValue. If several entries match, the last one with a template wins; no match or no
    /// template gives 0, which hides that row.
    /// </summary>
    int GetAttValue(int type)
    {
        int attValue = 0;
        for (int i = 0; i < artifactDataInfo.artifactBagInfo.StrengPropList.Count; i++)
        {
            StrengPropData stronger = artifactDataInfo.artifactBagInfo.StrengPropList[i];
            if (stronger.propKind == type)
            {
                ArtifactFiveLevelTemplateVO vo = ArtifactDataCenter.GetFiveLevelVO(stronger.propLevel, stronger.propKind);
                if (vo != null)
                {
                    attValue = vo.attributeValue;
                }
            }
        }
        return attValue;
    }

    /// <summary>
    /// Always uses the "/need" form, with the need taken from tempGrade's template instead of the
    /// artifact's own grade. Only the level labels are set, not the property rows. The template
    /// must exist, as it is used without a null check.
    /// </summary>
    public void SetFiveProperty(ArtifactDataInfo tempArtifactDataInfo, int tempGrade)
    {
        this.artifactDataInfo = tempArtifactDataInfo;
        this.isShowNeedLv = true;
        this.advanceNeedLv = ArtifactDataCenter.GetArtifactGradeTemplateVO(tempGrade).advanceNeedFiveLv;

        SetFiveElementLv(fiveElementLv1, 0);
        SetFiveElementLv(fiveElementLv2, 1);
        SetFiveElementLv(fiveElementLv3, 2);
        SetFiveElementLv(fiveElementLv4, 3);
        SetFiveElementLv(fiveElementLv5, 4);
    }

    public void SetFiveProperty(ArtifactDataInfo tempArtifactDataInfo, bool tempShowNeedLv = false)
    {
        this.isShowNeedLv = tempShowNeedLv;
        this.artifactDataInfo = tempArtifactDataInfo;

        // The need comes from the artifact's current grade, so the grade template must exist.
        advanceNeedLv = ArtifactDataCenter.GetArtifactGradeTemplateVO(artifactDataInfo.artifactBagInfo.artifactGrade).advanceNeedFiveLv;

        SetFiveElementLv(fiveElementLv1, 0);
        SetFiveElementLv(fiveElementLv2, 1);
        SetFiveElementLv(fiveElementLv3, 2);
        SetFiveElementLv(fiveElementLv4, 3);
        SetFiveElementLv(fiveElementLv5, 4);

        // The property rows are optional; instances without them stop after the level labels.
        if(property1 == null || property1num == null)
            return;

        // Clearing every row first lets the loop below find the first empty row.
        property1.text = property1num.text = property2.text = property2num.text =
           property3.text = property3num.text = property4.text = property4num.text =
           property5.text = property5num.text = string.Empty;

        //0攻击，1生命，2速度，3物理抗性，4魔法抗性
        int[] values = new int[] { GetAttValue((int)EmHeroAttribute.attrForceAttack), GetAttValue((int)EmHeroAttribute.attrMaxHp), GetAttValue((int)EmHeroAttribute.attrSpeed), GetAttValue((int)EmHeroAttribute.attrPhysDefence), GetAttValue((int)EmHeroAttribute.attrMagDefece) };
        // Localization keys in the same order as values, so desc[i] names values[i].
        string[] desc = new string[] { "EquipRefineType1", "EquipRefineType15", "EquipRefineType3",
                                       "EquipRefineType11","EquipRefineType12"};

        // Compacts the rows: zero values are skipped and each nonzero value takes the first empty
        // row. Example: attack 0, HP 500, speed 20 puts desc[1]'s text with 500 in row 1 and
        // desc[2]'s with 20 in row 2, leaving rows 3–5 empty.
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] == 0)
                continue;

            if (string.IsNullOrEmpty(property1.text))
            {
                property1.text = StormLocalization.Get(desc[i]) + ":";
                property1num.text = MUtils.FormatNumber(values[i]);
            }
            else if (string.IsNullOrEmpty(property2.text))
            {
                property2.text = StormLocalization.Get(desc[i]) + ":";
                property2num.text = MUtils.FormatNumber(values[i]);
            }
            else if (string.IsNullOrEmpty(property3.text))
            {
                property3.text = StormLocalization.Get(desc[i]) + ":";
                property3num.text = MUtils.FormatNumber(values[i]);
            }
            else if (string.IsNullOrEmpty(property4.text))
            {
                property4.text = StormLocalization.Get(desc[i]) + ":";
                property4num.text = MUtils.FormatNumber(values[i]);
            }
            else if (string.IsNullOrEmpty(property5.text))
            {
                property5.text = StormLocalization.Get(desc[i]) + ":";
                property5num.text = MUtils.FormatNumber(values[i]);
            }
        }
    }
}
