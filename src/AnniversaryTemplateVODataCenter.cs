/// <summary>
/// AnniversaryTemplateVO table, keyed by ID.
/// </summary>
public class AnniversaryTemplateVODataCenter : TemplateVODataCenter<AnniversaryTemplateVODataCenter, AnniversaryTemplateVO>
{
    protected override int GetID(AnniversaryTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
