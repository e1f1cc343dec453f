/// <summary>
/// NewFunctionTemplateVO table, keyed by ID.
/// </summary>
public class NewFunctionTemplateVODataCenter : TemplateVODataCenter<NewFunctionTemplateVODataCenter, NewFunctionTemplateVO>
{
    protected override int GetID(NewFunctionTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
