/// <summary>
/// LevelRecommendTemplateVO table, keyed by level.
/// </summary>
public class LevelRecommendTemplateVODataCenter : TemplateVODataCenter<LevelRecommendTemplateVODataCenter, LevelRecommendTemplateVO>
{
    protected override int GetID(LevelRecommendTemplateVO templateVO)
    {
        return templateVO.level;
    }
}
