/// <summary>
/// 物品类型
/// </summary>
public enum ERetrieveItemType
{
    /// <summary>
    /// Starts at 1: Hero 1, Equip 2, Ornament 3; 0 is unnamed.
    /// </summary>
    Hero = 1,
    Equip,
    Ornament,
}
