/// <summary>
/// 自动派英雄上场类型
/// </summary>
public enum EmAutoSendHeroToBattleType
{
    /// <summary>
    /// 战斗场景进入
    /// </summary>
    EnterScene = 1,
    /// <summary>
    /// 生成怪物
    /// </summary>
    CreateMonster = 2,
    /// <summary>
    /// 怪物靠近前锋死线
    /// </summary>
    EnemyCloseToEn = 3,
    /// <summary>
    /// 倒计时阶段
    /// </summary>
    TimeCountdown = 4,
}
