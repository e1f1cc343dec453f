/// <summary>
/// BattleChapterTemplateVO table, keyed by ID.
/// </summary>
public class BattleChapterTemplateVODataCenter : TemplateVODataCenter<BattleChapterTemplateVODataCenter, BattleChapterTemplateVO>
{
    protected override int GetID(BattleChapterTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
