/// <summary>
/// Values start at 1, so 0 is not a named damage type; RangeDamage is 2 and LineRangeDamage is 3.
/// </summary>
public enum DamageType
{
    PointDamage = 1,
    RangeDamage,
    LineRangeDamage,
}

/// <summary>
/// Levels grow more verbose from Error 0 to Detail 3, so a threshold check such as level &lt;=
/// current works only while this order stays.
/// </summary>
public enum DebugLevel
{
    Error = 0,          //报错
    Warning,//警告
    Info, //info
    Detail, //细节
}

/// <summary>
/// 战斗游戏模式
/// </summary>
public enum EBattleGameMode
{
    /// <summary>
    /// -1 marks "no mode yet", so NORMAL gets 0 and the modes after it count up from there.
    /// </summary>
    None = -1,          ///初始值
    /// <summary>
    /// 普通关卡
    /// </summary>
    NORMAL,
    /// <summary>
    /// 银币副本
    /// </summary>
    DAILY_SILVER,
    /// <summary>
    /// 经验副本
    /// </summary>
    DAILY_EXP,
    /// <summary>
    /// 武将副本
    /// </summary>
    DAILY_NPC,
    /// <summary>
    /// 战胜关卡
    /// </summary>
    DAILY_BOSS,
    /// <summary>
    /// PVP
    /// </summary>
    PVP=DAILY_BOSS,
    /// <summary>
    /// NPC
    /// </summary>
    NPC,
    /// <summary>
    /// BOSS战胜
    /// </summary>
    BOSS_HP,

    /// <summary>
    /// MASS_PVP follows BOSS_HP and takes 7.
    /// </summary>
    MASS_PVP,//群组PVP
}

/// <summary>
/// 战斗的几个大阶段
/// </summary>
public enum EBattleState
{
    /// <summary>
    /// NONE is 0, so a default-initialised field reads as NONE. Phases then run in order: INIT 1,
    /// ANIMATION 2, FORMATIONS 3, PREPARING 4, FIGHTING 5, END 6.
    /// </summary>
    NONE = 0,
    INIT = 1,
    ANIMATION,
    FORMATIONS,
    PREPARING,
    FIGHTING,
    END,
}

public enum ECircleType
{
    //英雄移动攻击范围
    HeroMoveRange                   = 0,
    HeroAttackRange                 = 1,

    //技能范围
    SkillPointCircle                = 2,    //单体技能-圆形
    SkillRangeForbid                = 3,    //范围技能-禁用区域
    SkillRangeLine                  = 4,    //范围技能-直线
    HealRange                       = 5,    //治疗技能-圆形
    SkillRangeSector                = 6,    //范围技能-扇形
    HeroSkillRange                  = 7,    //英雄技能，划线控制方向的那个

    /// <summary>
    /// MAX equals 8, the number of circle kinds before it, so it can size arrays indexed by this
    /// enum; new kinds belong above it.
    /// </summary>
    MAX,
}
