/// <summary>
/// ItemLibraryTemplateVO table, keyed by ID.
/// </summary>
public class ItemLibraryTemplateVODataCenter : TemplateVODataCenter<ItemLibraryTemplateVODataCenter, ItemLibraryTemplateVO>
{
    protected override int GetID(ItemLibraryTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
