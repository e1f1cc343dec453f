/// <summary>
/// ChallengeCarInfoTemplateVO table, keyed by CardID.
/// </summary>
public class ChallengeCarInfoTemplateVODataCenter : TemplateVODataCenter<ChallengeCarInfoTemplateVODataCenter, ChallengeCarInfoTemplateVO>
{
    protected override int GetID(ChallengeCarInfoTemplateVO templateVO)
    {
        return templateVO.CardID;
    }
}
