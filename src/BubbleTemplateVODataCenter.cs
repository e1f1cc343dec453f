/// <summary>
/// BubbleTemplateVO table, keyed by ID.
/// </summary>
public class BubbleTemplateVODataCenter : TemplateVODataCenter<BubbleTemplateVODataCenter, BubbleTemplateVO>
{
    protected override int GetID(BubbleTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
