/// <summary>
/// 奖赏状态机
/// </summary>
public enum EmAwardState
{
    /// <summary>
    /// NONE is 3 and comes after the real states, so it is not the default. A zero-initialised
    /// field reads CAN_NOT_GET.
    /// </summary>
    CAN_NOT_GET = 0,//没有达成条件
    CAN_GET = 1, //可领取
    ALREADY_GET = 2,//已领取
    /// <summary>
    /// 空
    /// </summary>
    NONE = 3,
}
