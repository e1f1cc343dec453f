/*
 * Shows up to five refine attributes of an owned artifact, one title/value label pair per slot.
 * SetRefineProperty first marks every slot as inactive, then walks succinctPropList in order and
 * puts each prop in the first slot whose title still holds the inactive text. SetRefineUI formats
 * the title and value from the prop's exclusive type and kind. The walk stops at the first empty
 * prop, and props beyond the fifth filled slot are not shown.
 */
using UnityEngine;

public class UIArtifactRefineProperty : MonoBehaviour
{
    public UILabel lblRefineTitle1;
    public UILabel lblRefineValue1;
    public UILabel lblRefineTitle2;
    public UILabel lblRefineValue2;
    public UILabel lblRefineTitle3;
    public UILabel lblRefineValue3;
    public UILabel lblRefineTitle4;
    public UILabel lblRefineValue4;
    public UILabel lblRefineTitle5;
    public UILabel lblRefineValue5;

    public void SetRefineProperty(ArtifactDataInfo artifactDataInfo, bool isShowArtifactColor = true)
    { 
        // The inactive text also serves as the free-slot marker tested below, so each slot must
        // start with exactly this string.
        lblRefineTitle1.text = StormLocalization.Get("HeroSkillBookUnActive");
        lblRefineValue1.text = string.Empty;
        lblRefineTitle2.text = StormLocalization.Get("HeroSkillBookUnActive");
        lblRefineValue2.text = string.Empty;
        lblRefineTitle3.text = StormLocalization.Get("HeroSkillBookUnActive");
        lblRefineValue3.text = string.Empty;
        lblRefineTitle4.text = StormLocalization.Get("HeroSkillBookUnActive");
        lblRefineValue4.text = string.Empty;
        lblRefineTitle5.text = StormLocalization.Get("HeroSkillBookUnActive");
        lblRefineValue5.text = string.Empty;
     
        foreach (var prop in artifactDataInfo.artifactBagInfo.succinctPropList)
        {
            // A prop with kind 0 or a zero total (propValue + addPropValue) ends the whole walk,
            // not just this prop, so any remaining slots stay inactive.
            if (prop.propKind == 0 || (prop.propValue + prop.addPropValue) == 0)
            {
                return;
            }
            // A slot counts as free while its title equals the inactive text. Once SetRefineUI
            // rewrites it, the next prop falls through to the next slot. A sixth valid prop
            // matches no branch and is dropped.
            if (lblRefineTitle1.text == StormLocalization.Get("HeroSkillBookUnActive"))
            {
                SetRefineUI(lblRefineTitle1, lblRefineValue1, prop, artifactDataInfo, isShowArtifactColor);
            }
            else if (lblRefineTitle2.text == StormLocalization.Get("HeroSkillBookUnActive"))
            {
                SetRefineUI(lblRefineTitle2, lblRefineValue2, prop, artifactDataInfo, isShowArtifactColor);
            }
            else if (lblRefineTitle3.text == StormLocalization.Get("HeroSkillBookUnActive"))
            {
                SetRefineUI(lblRefineTitle3, lblRefineValue3, prop, artifactDataInfo, isShowArtifactColor);
            }
            else if (lblRefineTitle4.text == StormLocalization.Get("HeroSkillBookUnActive"))
            {
                SetRefineUI(lblRefineTitle4, lblRefineValue4, prop, artifactDataInfo, isShowArtifactColor);
            }
            else if (lblRefineTitle5.text == StormLocalization.Get("HeroSkillBookUnActive"))
            {
                SetRefineUI(lblRefineTitle5, lblRefineValue5, prop, artifactDataInfo, isShowArtifactColor);
            }
        }
    }

    /// <summary>
    /// The title takes one of three forms. The exclusive form is used when exclusiveType matches
    /// the exclusiveValue of constant template 1. The random-exclusive form hides the value label.
    /// Otherwise the plain form is used. isShowArtifactColor only affects the random form, and kind
    /// 106 gets no colon in the title and an empty value.
    /// </summary>
    private void SetRefineUI(UILabel lblRefineTitle, UILabel lblRefineValue, SuccinctPropData prop, ArtifactDataInfo artifactDataInfo, bool isShowArtifactColor = true)
    {
        if (prop.exclusiveType == constantTemplateVODataCenter.GetTemplateVO(1, true).exclusiveValue)
        {
            lblRefineTitle.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(prop.attributeGrade), StormLocalization.Get("EquipRefineType" + prop.propKind) + StormLocalization.Get("EquipRefineExclusiveTypeIdenti") + (prop.propKind != 106 ? ":" : string.Empty));
            lblRefineValue.gameObject.SetActive(true);
        }
        else if (prop.exclusiveType == (int)ExclusiveType.exclusiveArtifactRandom)
        {
            if (isShowArtifactColor)
            {
                lblRefineTitle.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(prop.attributeGrade), StormLocalization.Get("artifactRandom_quality"));
            }
            else
            {
                lblRefineTitle.text = StormLocalization.Get("artifactRandom");
            }
            // The label is hidden here, though its text is still written below.
            lblRefineValue.gameObject.SetActive(false);
        }
        else
        {
            lblRefineTitle.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(prop.attributeGrade), StormLocalization.Get("EquipRefineType" + prop.propKind) + (prop.propKind != 106 ? ":" : string.Empty));
            lblRefineValue.gameObject.SetActive(true);
        }

        if (IsRefineAttIsPencent(prop.propKind))
        {
            // Percent kinds show the summed value divided by 100, so propValue 350 plus
            // addPropValue 150 gives "5%".
            lblRefineValue.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(prop.attributeGrade), (prop.propValue + prop.addPropValue) / 100f);
        }
        else if (prop.propKind == 106)
        {
            lblRefineValue.text = string.Empty;
        }
        else
        {
            lblRefineValue.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(prop.attributeGrade), (prop.propValue + prop.addPropValue));
        }
    }

    /// <summary>
    /// 精炼属性值是否是百分比
    /// </summary>
    private bool IsRefineAttIsPencent(int propKind)
    {
        // Uses the same three inclusive EquipPropType ranges as the preview item's check, but
        // without the 301 case.
        return (propKind >= (int)EquipPropType.GeneralAddCrit && propKind <= (int)EquipPropType.GeneralAddHit)
            || (propKind >= (int)EquipPropType.SpecialXImmuneAduiDamage && propKind <= (int)EquipPropType.SpecialXImmuneSpellDamage)
            || (propKind >= (int)EquipPropType.SpecialXAddSpellDamagePer && propKind <= (int)EquipPropType.SpecialXAddReduceCritResistPer);
    }
}
