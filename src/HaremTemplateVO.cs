using System;

/// <summary>
/// 后宫二门属性数据VO类
/// </summary>
[Serializable]
public class HaremTemplateVO
{
    public int heroID;//英雄ID
    public int treasure;//宝物
    public string palace;//宫殿
    public string palaceName;//宫殿英雄名

    /// <summary>
    /// Five fixed skill slots, each with type, parameter, unlock level, icon and name; a sixth
    /// skill needs five new fields.
    /// </summary>
    public int skillType1;//效果类型1
    public int skillParameter1;//效果参数1
    public int unlockLevel1;//技能解锁等级1
    public int skillPicture1;//图标1
    public string skillName1;//技能名字1

    public int skillType2;//效果类型2
    public int skillParameter2;//效果参数2
    public int unlockLevel2;//技能解锁等级2
    public int skillPicture2;//图标2
    public string skillName2;//技能名字2

    public int skillType3;//效果类型3
    public int skillParameter3;//效果参数3
    public int unlockLevel3;//技能解锁等级3
    public int skillPicture3;//图标3
    public string skillName3;//技能名字3

    public int skillType4;//效果类型4
    public int skillParameter4;//效果参数4
    public int unlockLevel4;//技能解锁等级4
    public int skillPicture4;//图标4
    public string skillName4;//技能名字4

    public int skillType5;//效果类型5
    public int skillParameter5;//效果参数5
    public int unlockLevel5;//技能解锁等级5
    public int skillPicture5;//图标5
    public string skillName5;//技能名字5

    /// <summary>
    /// upperLimit caps liking, initialLiking starts it, attenuation drains it and minimumValue is
    /// its floor.
    /// </summary>
    public int upperLimit;//好感度上限
    public int initialLiking;//初始好感度
    public int attenuation;//消耗好感度速度（每总共减少）
    public int minimumValue;//低值值
    public int skillLiking;//技能好感度
    public int picture;//图标
}
