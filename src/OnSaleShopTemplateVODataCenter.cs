/// <summary>
/// OnSaleShopTemplateVO table, keyed by ID.
/// </summary>
public class OnSaleShopTemplateVODataCenter : TemplateVODataCenter<OnSaleShopTemplateVODataCenter, OnSaleShopTemplateVO>
{
    protected override int GetID(OnSaleShopTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
