/// <summary>
/// ChallengeEventTemplateVO table, keyed by EventID.
/// </summary>
public class ChallengeEventTemplateVODataCenter : TemplateVODataCenter<ChallengeEventTemplateVODataCenter, ChallengeEventTemplateVO>
{
    protected override int GetID(ChallengeEventTemplateVO templateVO)
    {
        return templateVO.EventID;
    }
}
