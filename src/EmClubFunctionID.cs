/// <summary>
/// Ids 1 to 12 are consecutive, then ArmyBoss jumps to 20; 13 to 19 are unused.
/// </summary>
public enum EmClubFunctionID
{
    /// <summary>
    /// 大堂
    /// </summary>
    Hall = 1,
    /// <summary>
    /// 聚义堂
    /// </summary>
    Treasure = 2,
    /// <summary>
    /// 点将堂
    /// </summary>
    Contribution = 3,

    /// <summary>
    /// 副本
    /// </summary>
    Instance = 4,

    /// <summary>
    /// 红包
    /// </summary>
    RedEnvelope = 5,

    /// <summary>
    /// 军团战
    /// </summary>
    Fight = 6,
    /// <summary>
    /// 普通商店
    /// </summary>
    NormalShop = 7,
    /// <summary>
    /// 还价商店
    /// </summary>
    PickBuyShop = 8,
    /// <summary>
    /// 已兑换商店
    /// </summary>
    AwardShop = 9,
    /// <summary>
    /// 摇骰子
    /// </summary>
    ShakeDice = 10,
    /// <summary>
    /// 军团捐献
    /// </summary>
    Donation = 11,
    /// <summary>
    /// 军团武勋
    /// </summary>
    WuExploit = 12,
    /// <summary>
    /// 军王试炼
    /// </summary>
    ArmyBoss = 20
}
