/// <summary>
/// InstanceMarkTemplateVO table, keyed by instanceID.
/// </summary>
public class InstanceMarkTemplateVODataCenter : TemplateVODataCenter<InstanceMarkTemplateVODataCenter, InstanceMarkTemplateVO>
{
    protected override int GetID(InstanceMarkTemplateVO templateVO)
    {
        return templateVO.instanceID;
    }
}
