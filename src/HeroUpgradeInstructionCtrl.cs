/*
 * Lays out one row of a hero upgrade list. Each HeroUpgradeInstruction item describes a growth
 * step and its status. SetInfo shows the matching locked, unlocking or unlocked group and fills
 * its title and description. It then stacks title, background and text vertically and sizes the
 * cell and collider to fit. GetSkillId turns the growth step's unlock code into a skill id from
 * the hero's skill template.
 */
using UnityEngine;

/// <summary>
/// Data for one row; status is compared against HERO_UPGRADE_INSTRUCTION_STATUS values.
/// </summary>
public class HeroUpgradeInstruction
{
	public int skillId;
	public string text;
	public HeroTemplateVO heroTmpl;
	public GrowupStarTemplateVO growupTmpl;
	public int status;
}

public class HeroUpgradeInstructionCtrl : UISuperGridItemCtrl
{
	public UILabel labelLockedTitle1;
	public UILabel labelLockedTitle2;
	public UILabel labelLockedDesc;
	public Transform lockedTitleGroup;
    public UISprite lockedDescBg;

	public UILabel labelUnlokingTitle1;
	public UILabel labelUnlokingTitle2;
	public UILabel labelUnlokingDesc;
	public Transform unlockingTitleGroup;
    public UISprite unlockingDescBg;

	public UILabel labelUnlockedTitle1;
	public UILabel labelUnlockedTitle2;
	public UILabel labelUnlockedDesc;
	public Transform unlockedTitleGroup;
    public UISprite unlockedDescBg;

	public GameObject lockedGrup;
	public GameObject unlockingGrup;
	public GameObject unlockedGroup;

	//模板中角色与技能间的间距
	public int titleHeight;
	//描述文本距离底板顶部的距离
	public int descTopMargin;
	//描述文本距离底板底部的距离
	public int descBottomMargin;
	//角色行与下面描述文本间距
	public int titleDescGap;
    //行距
    public int itemGap;

    /// <summary>
    /// Cached on the first SetInfo and resized to each new cellHeight.
    /// </summary>
    private BoxCollider myCollider;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		if(myCollider == null)
		{
			myCollider = gameObject.GetComponent<BoxCollider>();	
		}
		HeroUpgradeInstruction info = data.mDataBase as HeroUpgradeInstruction;
		if(info.heroTmpl == null || info.growupTmpl == null)
		{
            Debug.LogError("heroTemlate or growupTemlate is null");
            return;
		}
        // Exactly one group is visible per status.
        unlockedGroup.SetActive(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKED);
        lockedGrup.SetActive(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.LOCKED);
        unlockingGrup.SetActive(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKING);

		UILabel labelDesc = null;
		UILabel labelTitle1 = null;
		UILabel labelTitle2 = null;
		Transform titleTransform = null;
        UISprite descBg = null;
		if(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.LOCKED)
		{
			labelDesc = labelLockedDesc;
			labelTitle1 = labelLockedTitle1;
			labelTitle2 = labelLockedTitle2;
			titleTransform = lockedTitleGroup;
            descBg = lockedDescBg;
		}
		else if(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKING)
		{
			labelDesc = labelUnlokingDesc;
			labelTitle1 = labelUnlokingTitle1;
			labelTitle2 = labelUnlokingTitle2;
			titleTransform = unlockingTitleGroup;
            descBg = unlockingDescBg;
		}
		else if(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKED)
		{
			labelDesc = labelUnlockedDesc;
			labelTitle1 = labelUnlockedTitle1;
			labelTitle2 = labelUnlockedTitle2;
			titleTransform = unlockedTitleGroup;
            descBg = unlockedDescBg;
		}

		// A positive unlockSkill means this step unlocks a skill; otherwise it is an attribute
		// growth step.
		if(info.growupTmpl.unlockSkill > 0)
		{
			int skillId = GetSkillId(info.heroTmpl , info.growupTmpl.unlockSkill);
			string skillName = string.Empty;
			string skillDesc = string.Empty;
			var sTmpl = SkillTemplateVODataCenter.GetTemplateVO(skillId, false);
			// If the skill template is missing, the name and description stay empty.
			if(sTmpl != null)
			{
                skillName = StormLocalization.Get(sTmpl.nameId);
                skillDesc = StormLocalization.Get(sTmpl.descId);
			}

			if(labelTitle2 != null)
			{
                // Codes below 10 are PVE skill slots and 11 to 13 are PVP, matching GetSkillId.
                labelTitle2.text = info.growupTmpl.unlockSkill < 10 ? StormLocalization.Get("HeroSkillPve") : StormLocalization.Get("HeroSkillPvp");
			}
			if(info.status != (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKING)
			{
				labelTitle1.text = string.Format("[{0}]" , skillName);
			}
			else
			{
                labelTitle1.text = string.Format(StormLocalization.Get("Id_HeroSystem_UnlockingSkill"), skillName);
			}

			// Rows not yet unlocked prefix the description with the localized risingStar
			// requirement line.
			if(info.status != (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKED)
            {
                skillDesc = string.Format("{0}\n{1}", StormLocalization.Get(info.growupTmpl.risingStar), skillDesc);
			}

			labelDesc.text = skillDesc;
		}
		else
		{
			if(info.status == (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKING)
			{
                labelTitle1.text = StormLocalization.Get("Id_HeroSystem_SelectUpgradeAttrGrow");
			}
			else
			{
                labelTitle1.text = StormLocalization.Get("Id_HeroSystem_UpgradeAttrGrow");
			}
			if(labelTitle2 != null)
			{
                labelTitle2.text = string.Empty;
			}
			if(info.status != (int)HERO_UPGRADE_INSTRUCTION_STATUS.UNLOCKED)
			{
                labelDesc.text = string.Format("{0}\n{1}" ,
                    StormLocalization.Get(info.growupTmpl.risingStar),
                    StormLocalization.Get(info.growupTmpl.prompt));
			}
			else
			{
                labelDesc.text = StormLocalization.Get(info.growupTmpl.prompt);
			}
		}
		// Layout runs top-down from y = 0, using the description height measured after the text is
		// set. Example: titleHeight 30, titleDescGap 10, descTopMargin 8, descBottomMargin 12,
		// itemGap 6 and a label height of 40. The background sits at y -40 and is 60 high, the
		// text at y -48, and cellHeight is 106.
		float labelHeight = labelDesc.localSize.y;
        float yPos = 0;

		Vector3 temp = titleTransform.localPosition;
		temp.y = yPos; titleTransform.localPosition = temp;
		yPos = yPos - titleHeight - titleDescGap;
		temp = descBg.transform.localPosition;
		temp.y = yPos; descBg.transform.localPosition = temp;
		descBg.height = (int)(labelHeight + descTopMargin + descBottomMargin);
		yPos -= descTopMargin;
		temp = labelDesc.transform.localPosition;
		temp.y = yPos; labelDesc.transform.localPosition = temp;

        cellHeight = labelHeight + descTopMargin + descBottomMargin + titleDescGap + titleHeight + itemGap;

		temp = myCollider.size;
		temp.y = cellHeight; myCollider.size = temp;
		temp = myCollider.center;
		// Centering at -cellHeight/2 makes the collider span from the row top at 0 down to
		// -cellHeight, e.g. center -53 for a height of 106.
		temp.y = -cellHeight * 0.5f; myCollider.center = temp;
	}

	/// <summary>
	/// Maps unlock codes 1 to 4 to skill1 to skill4 and 11 to 13 to skillPVP1 to skillPVP3; any
	/// other code gives 0.
	/// </summary>
	public static int GetSkillId(HeroTemplateVO heroTemp , int skillOpenSign)
	{
		HeroSkillTemplateVO skillsTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroTemp.heroID);
		switch(skillOpenSign)
		{
		case 1:
			return skillsTmpl.skill1;
		case 2:
			return skillsTmpl.skill2;
		case 3:
			return skillsTmpl.skill3;
		case 4:
			return skillsTmpl.skill4;
		case 11:
			return skillsTmpl.skillPVP1;
		case 12:
			return skillsTmpl.skillPVP2;
		case 13:
			return skillsTmpl.skillPVP3;
		default :
			return 0;
		}
	}
}
