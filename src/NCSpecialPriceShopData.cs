/// <summary>
/// Special-price shop data. The shop request takes a shop type: 1 the normal shop and 2 the club
/// shop (SpecialPriceShopGCHandler); on entering the game the request is sent with
/// ONLYCHECKPROGRAMMAIR, which names no shop and only asks for the shop state, so the red point
/// and its refresh countdown are set up.
/// </summary>
public class NCSpecialPriceShopData
{
    public enum EmSpecialPriceShopCG
    {
        ONLYCHECKPROGRAMMAIR = 0,
    }
}
