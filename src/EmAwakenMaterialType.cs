/// <summary>
/// 武将觉醒材料类型，红金紫这样的
/// </summary>
public enum EmAwakenMaterialType
{
    /// <summary>
    /// Values 1 to 3 are fixed; 0 is unnamed.
    /// </summary>
    AnyRedHero = 1,
    AnyGoldHero = 2,
    AnyPurpleHero = 3
}
