/// <summary>
/// DecorationMarkTemplateVO table, keyed by instanceID.
/// </summary>
public class DecorationMarkTemplateVODataCenter : TemplateVODataCenter<DecorationMarkTemplateVODataCenter, DecorationMarkTemplateVO>
{
    protected override int GetID(DecorationMarkTemplateVO templateVO)
    {
        return templateVO.instanceID;
    }
}
