/// <summary>
/// 特效飞行类型
/// </summary>
public enum EffectFlyType
{
    /// <summary>
    /// None 0 means no flight path; the motion kinds are fixed at 1 to 5, so reordering the entries
    /// does not change their values.
    /// </summary>
    None = 0,
    /// <summary>
    /// 直飞
    /// </summary>
    Line = 1,
    /// <summary>
    /// 抛物线
    /// </summary>
    Parabola = 2,
    /// <summary>
    /// 弹跳
    /// </summary>
    Bounce = 3,
    /// <summary>
    /// 穿透
    /// </summary>
    Penetrate = 4,
    /// <summary>
    /// 射线
    /// </summary>
    Laser = 5,
}
