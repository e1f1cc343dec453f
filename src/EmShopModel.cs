/// <summary>
/// Kinds named by RedPointManager.cs, UIClubNormalShopTab.cs.
/// </summary>
public enum EmShopModel
{
    EmGroceryNotLimit = 1,
    monthCard_shop = 2,
}
