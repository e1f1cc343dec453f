/// <summary>
/// anniversaryBuyTemplateVO table, keyed by ID.
/// </summary>
public class anniversaryBuyTemplateVODataCenter : TemplateVODataCenter<anniversaryBuyTemplateVODataCenter, anniversaryBuyTemplateVO>
{
    protected override int GetID(anniversaryBuyTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
