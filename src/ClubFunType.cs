/// <summary>
/// Kinds named by CombineShopPanel.cs.
/// </summary>
public enum ClubFunType
{
    CLUB_SHOP = 0,
    CLUB_SHAKE_DICE = 1,
    CLUB_CAMPFIRE = 2,
}
