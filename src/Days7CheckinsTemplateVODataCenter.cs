/// <summary>
/// Days7CheckinsTemplateVO table, keyed by ID.
/// </summary>
public class Days7CheckinsTemplateVODataCenter : TemplateVODataCenter<Days7CheckinsTemplateVODataCenter, Days7CheckinsTemplateVO>
{
    protected override int GetID(Days7CheckinsTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
