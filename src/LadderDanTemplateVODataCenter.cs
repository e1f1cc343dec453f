/// <summary>
/// LadderDanTemplateVO table, keyed by ladderID.
/// </summary>
public class LadderDanTemplateVODataCenter : TemplateVODataCenter<LadderDanTemplateVODataCenter, LadderDanTemplateVO>
{
    protected override int GetID(LadderDanTemplateVO templateVO)
    {
        return templateVO.ladderID;
    }
}
