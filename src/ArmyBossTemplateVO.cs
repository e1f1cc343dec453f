/// <summary>
/// ArmyBossTemplateVO valueObject
/// 世界Boss表
/// </summary>
using System;

/// <summary>
/// A row of the world boss table. It holds a boss's stats at one level, all as integers, plus its
/// single attack skill.
/// </summary>
[System.Serializable]
public class ArmyBossTemplateVO
{

    /// <summary>
    /// bossID
    /// </summary>
    public int ID;  
    /// <summary>
    /// bossLv
    /// </summary>
    public int bossLv;
    /// <summary>
    /// 角色ID
    /// </summary>
    public int heroId;  
	/// <summary>
	/// BOSS名字ID
	/// </summary>
	public string bossNameId;    
    /// <summary>
    /// 模型
    /// </summary>
    public int model;
    /// <summary>
    /// 头像
    /// </summary>
    public int headPortrait;
    /// <summary>
    /// 攻击
    /// </summary>
    public int attack;
    /// <summary>
    /// 生命
    /// </summary>
    public int hp;
    /// <summary>
    /// 单攻技能
    /// </summary>
    public int skill1;
    /// <summary>
    /// 命中
    /// </summary>
    public int hit;
    /// <summary>
    /// 闪避
    /// </summary>
    public int dodge;
    /// <summary>
    /// 暴击
    /// </summary>
    public int crit;
    /// <summary>
    /// 暴击伤害
    /// </summary>
    public int critDamage;
    /// <summary>
    /// 韧性
    /// </summary>
    public int tenacity;
    /// <summary>
    /// 格挡
    /// </summary>
    public int block;
    /// <summary>
    /// 格挡值
    /// </summary>
    public int blockValue;
    /// <summary>
    /// 灾难值
    /// </summary>
    public int storm;    


    /// <summary>
    /// 首杀对话内容ID
    /// </summary>
    public int dialogueId;
}
