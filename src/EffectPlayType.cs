/// <summary>
/// 特效播放类型
/// </summary>
public enum EffectPlayType
{
    //皆是子弹发射对象的坐标，0是不可用
    RELEASE = 1,//释放的特效类型
    /// <summary>
    /// RELEASE is 1, so the types run 1 to 5 and 0 is never a valid play type.
    /// </summary>
    FLIGHT,   //飞行中的特效类型
    PLACEMENT,//放置需要的特效类型
    HITDAMAGE,//目标对象受击中特效类型
    HITCURE,  //目标对象治疗中的受治疗特效类型
}
