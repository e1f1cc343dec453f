using UnityEngine;

/// <summary>
/// The god beast page of another player's formation: the beast's name and its two bonuses.
/// </summary>
public class FormationPanelPetAttributeCtrl : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel attribute1Label;
    public UILabel attribute2Label;

    public void SetData()
    {
        RolePet pet = OtherPlayerDataCenter.isLadderMatch ? OtherPlayerDataCenter.lmOthersInfo.godBeast : OtherPlayerDataCenter.othersInfo.godBeast;
        SacredTemplateVO vo = pet == null ? null : SacredTemplateVODataCenter.GetTemplateVO(pet.petId, true);
        if (vo == null)
        {
            return;
        }
        nameLabel.text = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.sacredNameID) + "[-]";
        // Template values are in hundredths of a percent, so 1250 shows as "12.5%".
        attribute1Label.text = string.Format("{0:0.#}%", vo.propertyValue1 / 100f);
        attribute2Label.text = string.Format("{0:0.#}%", vo.propertyValue2 / 100f);
    }
}
