/// <summary>
/// Kinds named by LevelManagerCity.cs, UIBlackMarketOpenTipPanel.cs.
/// </summary>
public enum CombineShopMysteryType
{
    BLACKMARKET = 1,
}
