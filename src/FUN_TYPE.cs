/// <summary>
/// Function ids of the shop tabs named by CombineShopPanel.cs; the known ones take their
/// EmFunctionID value.
/// </summary>
public enum FUN_TYPE
{
    FUN_TPYE_ARENA_SHOP = (int)EmFunctionID.Arena,
    FUN_TPYE_MYSTERY_SHOP = (int)EmFunctionID.MysteriousShop,
    FUN_TPYE_JINGSAI = 2,
    FUN_TPYE_ROULETTE = (int)EmFunctionID.Roulette,
    FUN_TYPE_MINE = (int)EmFunctionID.GrabMineral,
    FUN_TYPE_WU = 5,
    FUN_TYPE_TIANTI = (int)EmFunctionID.LadderMatch,
    FUN_TYPE_ALTAR = (int)EmFunctionID.AltarShop,
}
