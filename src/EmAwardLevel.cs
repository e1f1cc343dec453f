/// <summary>
/// 奖赏级别，ONE/TWO/THREE
/// </summary>
public enum EmAwardLevel
{
    /// <summary>
    /// Each level's value equals its ordinal, from 1 to 3.
    /// </summary>
    ONE = 1,
    TWO = 2,
    THREE = 3,
}
