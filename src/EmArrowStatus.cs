/// <summary>
/// 箭头状态
/// </summary>
public enum EmArrowStatus
{
    /// <summary>
    /// Up 0 is the default direction.
    /// </summary>
    Up = 0,//ˇ
    Down = 1,//ˆ
}
