/// <summary>
/// HappyGoScoreTemplateVO table, keyed by ID.
/// </summary>
public class HappyGoScoreTemplateVODataCenter : TemplateVODataCenter<HappyGoScoreTemplateVODataCenter, HappyGoScoreTemplateVO>
{
    protected override int GetID(HappyGoScoreTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
