/// <summary>
/// Club function ids of the shop tabs named by CombineShopPanel.cs; the known ones take their
/// EmClubFunctionID value.
/// </summary>
public enum ClubFunType
{
    CLUB_SHOP = (int)EmClubFunctionID.NormalShop,
    CLUB_SHAKE_DICE = (int)EmClubFunctionID.ShakeDice,
    CLUB_CAMPFIRE = 2,
}
