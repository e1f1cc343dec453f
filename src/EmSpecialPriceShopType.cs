/// <summary>
/// Kinds named by UIClubLimitShopTab.cs.
/// </summary>
public enum EmSpecialPriceShopType
{
    ClubShop = SpecialPriceShopGCHandler.ClubSpecialShop,
}
