/// <summary>
/// Kinds named by CombineShopPanel.cs.
/// </summary>
public enum FUN_TYPE
{
    FUN_TPYE_ARENA_SHOP = 0,
    FUN_TPYE_MYSTERY_SHOP = 1,
    FUN_TPYE_JINGSAI = 2,
    FUN_TPYE_ROULETTE = 3,
    FUN_TYPE_MINE = 4,
    FUN_TYPE_WU = 5,
    FUN_TYPE_TIANTI = 6,
    FUN_TYPE_ALTAR = 7,
}
