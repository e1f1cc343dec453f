/// <summary>
/// SuccinctslimitTemplateVO table, keyed by ID.
/// </summary>
public class SuccinctslimitTemplateVODataCenter : TemplateVODataCenter<SuccinctslimitTemplateVODataCenter, SuccinctslimitTemplateVO>
{
    protected override int GetID(SuccinctslimitTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
