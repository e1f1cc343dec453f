/// <summary>
/// ArenaRewardTemplateVO table, keyed by ID.
/// </summary>
public class ArenaRewardTemplateVODataCenter : TemplateVODataCenter<ArenaRewardTemplateVODataCenter, ArenaRewardTemplateVO>
{
    protected override int GetID(ArenaRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
