/// <summary>
/// ChallengeRankingTemplateVO table, keyed by ID.
/// </summary>
public class ChallengeRankingTemplateVODataCenter : TemplateVODataCenter<ChallengeRankingTemplateVODataCenter, ChallengeRankingTemplateVO>
{
    protected override int GetID(ChallengeRankingTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
