/// <summary>
/// GrowupskillOpenTemplateVO table, keyed by ID.
/// </summary>
public class GrowupskillOpenTemplateVODataCenter : TemplateVODataCenter<GrowupskillOpenTemplateVODataCenter, GrowupskillOpenTemplateVO>
{
    protected override int GetID(GrowupskillOpenTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
