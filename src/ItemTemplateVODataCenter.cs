/// <summary>
/// ItemTemplateVO table, keyed by itmeID.
/// </summary>
public class ItemTemplateVODataCenter : TemplateVODataCenter<ItemTemplateVODataCenter, ItemTemplateVO>
{
    protected override int GetID(ItemTemplateVO templateVO)
    {
        return templateVO.itmeID;
    }
}
