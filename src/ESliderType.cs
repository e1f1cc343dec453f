/// <summary>
/// 滚动条的类型
/// </summary>
public enum ESliderType 
{
    /// <summary>
    /// 我方英雄生命条
    /// </summary>
    SliderHeroHp = 1,
    /// <summary>
    /// 敌方英雄生命条
    /// </summary>
    SliderEnemyHp,
    /// <summary>
    /// 我方英雄技能读条
    /// </summary>
    SliderReborn,
    /// <summary>
    /// 终点生命条
    /// </summary>
    SliderEndPointHp,
    /// <summary>
    /// BOSS血条
    /// </summary>
    SliderBossHp,
    /// <summary>
    /// 我方英雄技能读条
    /// </summary>
    SliderHeroCastSkill,
    /// <summary>
    /// 敌方英雄技能读条
    /// </summary>
    SliderEnemyCastSkill,
    /// <summary>
    /// BOSS技能读条
    /// </summary>
    SliderBossCastSkill,
}
