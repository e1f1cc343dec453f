/*
 * Copies the combat stats of one pet template into twelve labels and a localized description, then
 * asks MUtils to attach an attribute icon to each stat label. It keeps no state of its own, and
 * PetPanel calls SetAttr each time its InitData rebuilds the view.
 */
using UnityEngine;

public class PetAttributesCtrl : MonoBehaviour
{
	public UILabel baseAttr1;

	public UILabel baseAttr2;

	public UILabel baseAttr3;

	public UILabel baseAttr4;

	public UILabel moreAttr1;

	public UILabel moreAttr2;

	public UILabel moreAttr3;

	public UILabel moreAttr4;

	public UILabel moreAttr5;

	public UILabel moreAttr6;

	public UILabel moreAttr7;

	public UILabel moreAttr8;

	public UILabel attrDes;

	/// <summary>
	/// Each label is matched to its icon by position. The text line and the AddAttrIcon line for
	/// the same label must therefore name the same field and icon. For example, moreAttr4 shows
	/// critDamage next to the FinalAttack icon, and moreAttr7 shows blockValue next to the
	/// FinalDefense icon.
	/// </summary>
	public void SetAttr(PetTemplateVO petVO)
	{
		this.baseAttr1.text = petVO.hp.ToString();
		this.baseAttr2.text = petVO.attack.ToString();
		this.baseAttr3.text = petVO.armor.ToString();
		this.baseAttr4.text = petVO.magicResistance.ToString();
		this.moreAttr1.text = petVO.dodge.ToString();
		this.moreAttr2.text = petVO.hit.ToString();
		this.moreAttr3.text = petVO.crit.ToString();
		this.moreAttr4.text = petVO.critDamage.ToString();
		this.moreAttr5.text = petVO.tenacity.ToString();
		this.moreAttr6.text = petVO.block.ToString();
		this.moreAttr7.text = petVO.blockValue.ToString();
		this.moreAttr8.text = petVO.storm.ToString();
		// Unlike the twelve numeric labels, the description is looked up as a localization key
		// rather than formatted from a number.
		this.attrDes.text = StormLocalization.Get(petVO.propertyTypeDescribeID);
		MUtils.AddAttrIcon(this.baseAttr1, EmHeroAttributes.HP);
		MUtils.AddAttrIcon(this.baseAttr2, EmHeroAttributes.Attack);
		MUtils.AddAttrIcon(this.baseAttr3, EmHeroAttributes.PhyDefense);
		MUtils.AddAttrIcon(this.baseAttr4, EmHeroAttributes.MagDefense);
		MUtils.AddAttrIcon(this.moreAttr1, EmHeroAttributes.Dodge);
		MUtils.AddAttrIcon(this.moreAttr2, EmHeroAttributes.HitRate);
		MUtils.AddAttrIcon(this.moreAttr3, EmHeroAttributes.Critical);
		MUtils.AddAttrIcon(this.moreAttr4, EmHeroAttributes.FinalAttack);
		MUtils.AddAttrIcon(this.moreAttr5, EmHeroAttributes.Tenacity);
		MUtils.AddAttrIcon(this.moreAttr6, EmHeroAttributes.Parry);
		MUtils.AddAttrIcon(this.moreAttr7, EmHeroAttributes.FinalDefense);
		MUtils.AddAttrIcon(this.moreAttr8, EmHeroAttributes.Storm);
	}
}
