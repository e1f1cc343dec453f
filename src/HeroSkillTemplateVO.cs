using System;

/// <summary>
/// 英雄技能VO
/// </summary>
[Serializable]
public class HeroSkillTemplateVO
{
    public int heroID;//英雄ID
    /// <summary>
    /// keyFrame values are enum codes; attackEffects1 to 3 pair with keyFrame1 to 3 by position.
    /// </summary>
    public int keyFrame1;//第一个关键帧，枚举类型
    public int keyFrame2;//第二个关键帧，枚举类型
    public int keyFrame3;//第三个关键帧，枚举类型
    public int attackEffects1;//第一个近战攻击特效
    public int attackEffects2;//第二个近战攻击特效
    public int attackEffects3;//第三个近战攻击特效
    /// <summary>
    /// skill2 to 4 sit beside initialSkill2 to 4, which hold the starting skills.
    /// </summary>
    public int skill1;//普攻技能.
    public int initialSkill2;//初始的技能2
    public int initialSkill3;//初始的技能3
    public int initialSkill4;//初始的技能4     
    public int skill2;//技能2
    public int skill3;//技能3
    public int skill4;//绝杀技

    public int attackSkillPVP1;//攻击技能1
    public int attackSkillPVP2;//攻击技能2
    public int attackSkillPVP3;//攻击技能3
    public int skillPVP1;//空间1 PVP使用
    public int skillPVP2;//空间2 PVP使用
    public int skillPVP3;//空间3 PVP使用
    public int skillPVP3off;//变身技能id
    /// <summary>
    /// pvpShowId values are client-side ids for attackSkillPVP1 to 3.
    /// </summary>
    public int pvpShowId1;//攻击技能1客户端使用id
    public int pvpShowId2;//攻击技能2客户端使用id
    public int pvpShowId3;//攻击技能1客户端使用id
    public int gongji;//攻击关卡语音
    public int chusheng;//出生过度特效
    public int siwang;//死亡特效
    public int yidong;//移动语音
    public int jineng;//技能语音
    public int bubbleGroupID;//泡泡组ID
}
