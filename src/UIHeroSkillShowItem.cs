/*
 * Shows one skill's icon, level, name, description and lock state. The data comes either from hero
 * attributes plus a skill id and index, where the template is looked up and the open state worked
 * out, or from a ready-made HeroSkillInfo. Both paths go through _SetData. A click opens the skill
 * book in mode 1 with the hero and skill ids when those were set, otherwise in mode 2 with the
 * HeroSkillInfo.
 */
using UnityEngine;

public class UIHeroSkillShowItem : MonoBehaviour
{
    public HeroSkillInfo heroSkillInfo;
    public UILabel skillLvText;
    public UIImageCtrl iconImage;
    public UILabel skillNameText;
    public UILabel skillDesText;
    public UILabel skillOpenConditionsText;
    public GameObject lockObg;
    public UISprite contenBg;
    private HeroAttributeBean m_heroServerData;
    private int m_skillId;
    private int m_skillIndex;
    /// <summary>
    /// Read only in OnEnable, so changing it while enabled does not add or remove the click
    /// handler.
    /// </summary>
    public bool canShowSkillInfo = true;
    public bool isShowGray = true;

    public void OnEnable()
    {
        if (this.canShowSkillInfo)
        {
            // The handler is assigned, not added, so enabling the object again does not stack
            // handlers.
            UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSkill);
        }
    }

    /// <summary>
    /// Each display reference may be null and is skipped if so. The level label is hidden for
    /// levels of 1 or less, and the item is always activated at the end.
    /// </summary>
    private void _SetData(int iconId, int skillLv, bool isOpen, string name, string des, string openCondition)
    {
        if (this.iconImage != null)
        {
            this.iconImage.SetImage(iconId);
            if (this.isShowGray)
            {
                this.iconImage.gray = !isOpen;
            }
        }
        if (this.skillLvText != null)
        {
            if (skillLv <= 1)
            {
                this.skillLvText.gameObject.SetActive(false);
            }
            else
            {
                this.skillLvText.gameObject.SetActive(true);
                this.skillLvText.text = skillLv.ToString();
            }
        }
        if (this.lockObg != null)
        {
            this.lockObg.SetActive(!isOpen);
        }
        if (this.skillNameText != null)
        {
            this.skillNameText.text = name;
        }
        if (this.skillDesText != null)
        {
            this.skillDesText.text = des;
        }
        if (this.skillOpenConditionsText != null)
        {
            // The unlock condition is shown only while the skill is locked.
            this.skillOpenConditionsText.gameObject.SetActive(!isOpen);
            this.skillOpenConditionsText.text = openCondition;
        }
        base.gameObject.SetActive(true);
    }

    /// <summary>
    /// The hero, id and index are stored before the template lookup. So even when the template is
    /// missing and nothing is drawn, a click still opens the skill book with these values.
    /// </summary>
    public void SetData(HeroAttributeBean heroServerData, int skillId, int skillIndex)
    {
        this.m_heroServerData = heroServerData;
        this.m_skillId = skillId;
        this.m_skillIndex = skillIndex;
        SkillTemplateVO templateVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);
        if (templateVO == null)
        {
            return;
        }
        bool heroSkillIsOpen = HeroDataCenter.GetHeroSkillIsOpen((int)heroServerData.heroId, (int)heroServerData.stepLv, skillIndex);
        // The localized unlock text is filled with the hero's open grade for this index when the
        // skill is locked, and with an empty string when it is open.
        this._SetData(templateVO.iconId, templateVO.skillLv, heroSkillIsOpen, StormLocalization.Get(templateVO.nameId), StormLocalization.Get(templateVO.descId), string.Format(StormLocalization.Get("Id_General_Skill_Unlock"), (!heroSkillIsOpen) ? HeroDataCenter.GetSkillOpenGrade(HeroTemplateVODataCenter.GetTemplateVO((int)heroServerData.heroId, true), skillIndex).ToString() : string.Empty));
    }

    /// <summary>
    /// The hero, id and index from the other overload are not cleared here, so if they were set
    /// earlier, a click still opens mode 1.
    /// </summary>
    public void SetData(HeroSkillInfo skillInfo)
    {
        this.heroSkillInfo = skillInfo;
        this._SetData(skillInfo.iconID, skillInfo.skillLv, skillInfo.isOpen, skillInfo.skillName, skillInfo.skillDesc, skillInfo.openCondition);
    }

    private void OnClickSkill(GameObject go)
    {
        // Mode 1 needs a nonzero id and index; zero counts as unset, as in HeroAdvanceUI.
        if (this.m_heroServerData != null && this.m_skillId != 0 && this.m_skillIndex != 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/HeroSkillBook", new object[]
            {
                1,
                this.m_heroServerData,
                this.m_skillId,
                this.m_skillIndex
            });
        }
        else if (this.heroSkillInfo != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/HeroSkillBook", new object[]
            {
                2,
                this.heroSkillInfo
            });
        }
    }
}
