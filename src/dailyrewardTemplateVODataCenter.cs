/// <summary>
/// dailyrewardTemplateVO table, keyed by Id.
/// </summary>
public class dailyrewardTemplateVODataCenter : TemplateVODataCenter<dailyrewardTemplateVODataCenter, dailyrewardTemplateVO>
{
    protected override int GetID(dailyrewardTemplateVO templateVO)
    {
        return templateVO.Id;
    }
}
