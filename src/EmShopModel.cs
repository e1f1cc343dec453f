/// <summary>
/// Kinds named by RedPointManager.cs, UIClubNormalShopTab.cs.
/// </summary>
public enum EmShopModel
{
    EmGroceryNotLimit = 0,
    monthCard_shop = 1,
}
