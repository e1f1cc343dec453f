/// <summary>
/// 通知类型
/// </summary>
public enum ENoticType
{
    /// <summary>
    /// 铜钱不足
    /// </summary>
    CoinLess = 1,
    /// <summary>
    /// 元宝不足
    /// </summary>
    GoldLess = 2,
    /// <summary>
    /// 铜钱足够
    /// </summary>
    CoinEnough = 3,
    /// <summary>
    /// 元宝足够
    /// </summary>
    GoldEnough = 4,
}
