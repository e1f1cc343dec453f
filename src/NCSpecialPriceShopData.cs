/// <summary>
/// Special price shop request kinds.
/// </summary>
public class NCSpecialPriceShopData
{
    public enum EmSpecialPriceShopCG
    {
        /// <summary>
        /// Asks for the normal shop only so that its reply starts the red point countdown; the
        /// reply opens no panel.
        /// </summary>
        ONLYCHECKPROGRAMMAIR = SpecialPriceShopGCHandler.NormalSpecialShop,
    }
}
