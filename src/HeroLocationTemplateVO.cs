using System;

/// <summary>
/// ---英雄图鉴中未解锁的英雄的定位，包含语言包
/// </summary>
[Serializable]
public class HeroLocationTemplateVO
{
    /// <summary>
    /// Each text field pairs with an ID language key; unlockLv is a string holding a level or a
    /// condition.
    /// </summary>
    public int heroID;//英雄ID
    public string heroName;//英雄名
    public string nameType;//类型说明
    public string heroLocation;//英雄定位
    public string heroLocationID;//定位语言ID
    public string coreSkills;//核心技能
    public string coreSkillsID;//核心技能语言ID
    public string coreSkillsTips;//核心技能说明
    public string coreSkillsTipsID;//核心技能说明语言ID
    public string unlockLv;//解锁等级/条件
    public string unlockLvID;//解锁条件语言ID
    public string heroTips;//英雄定位说明
    public string heroTipsID;//英雄说明语言ID
}
