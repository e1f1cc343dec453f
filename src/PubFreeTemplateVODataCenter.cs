/// <summary>
/// PubFreeTemplateVO table, keyed by ID.
/// </summary>
public class PubFreeTemplateVODataCenter : TemplateVODataCenter<PubFreeTemplateVODataCenter, PubFreeTemplateVO>
{
    protected override int GetID(PubFreeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
