/*
 * Holds skill display data: UIHeroSkillBookDetail is an empty component, and HeroSkillInfo carries
 * the fields UIHeroSkillBookPanel's mode 2 passes to UIHeroSkillShowItem.
 */
using UnityEngine;

public class UIHeroSkillBookDetail : MonoBehaviour
{


}

public class HeroSkillInfo
{
    public int heroId;
    public int skillIndex;
    public bool isOpen;
    public int skillLv;
    public bool isPVESkill;
    public int iconID;
    public string skillName;
    public string skillDesc;
    public string skillTypeDesc;
    public string cooldown;
    public string consume;
    public string openCondition;
    public string skillTrigger;
    public string skillTriggerTitle;

}
