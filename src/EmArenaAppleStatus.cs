/// <summary>
/// 竞技场苹果状态
/// </summary>
public enum EmArenaAppleStatus
{
    /// <summary>
    /// None 0 is the default before any state is known; Done 1, Can 2 and Later 3 are fixed.
    /// </summary>
    None = 0,
    /// <summary>
    /// 已完成
    /// </summary>
    Done = 1,
    /// <summary>
    /// 可摘
    /// </summary>
    Can = 2,
    /// <summary>
    /// 稍后摘取
    /// </summary>
    Later = 3,
}
