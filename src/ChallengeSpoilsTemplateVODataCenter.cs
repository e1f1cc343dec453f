/// <summary>
/// ChallengeSpoilsTemplateVO table, keyed by spoilsID.
/// </summary>
public class ChallengeSpoilsTemplateVODataCenter : TemplateVODataCenter<ChallengeSpoilsTemplateVODataCenter, ChallengeSpoilsTemplateVO>
{
    protected override int GetID(ChallengeSpoilsTemplateVO templateVO)
    {
        return templateVO.spoilsID;
    }
}
