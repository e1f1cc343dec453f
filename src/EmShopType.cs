/// <summary>
/// Kinds named by UIAltarShopPanel.cs, UIClubNormalShopTab.cs, UIClubRewardShop.cs and others.
/// </summary>
public enum EmShopType
{
    Altar = 0,
    CLUBNORMAL = 1,
    CLUBREWARD = 2,
    Gift = 3,
    Gold = 4,
    LadderMedal = 5,
    GrabMine = 6,
    ShakeDice = 7,
}
