/// <summary>
/// Kinds named by LevelManagerCity.cs, UIBlackMarketOpenTipPanel.cs: the mystery shop page's
/// sub-tab (0 the mystery shop, 1 the black market, as UIMysteryShopPanel and its items read it).
/// </summary>
public enum CombineShopMysteryType
{
    BLACKMARKET = 1,
}
