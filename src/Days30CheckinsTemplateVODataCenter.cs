/// <summary>
/// Days30CheckinsTemplateVO table, keyed by ID.
/// </summary>
public class Days30CheckinsTemplateVODataCenter : TemplateVODataCenter<Days30CheckinsTemplateVODataCenter, Days30CheckinsTemplateVO>
{
    protected override int GetID(Days30CheckinsTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
