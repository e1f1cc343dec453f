/// <summary>
/// LadderDanChangeTemplateVO table, keyed by num.
/// </summary>
public class LadderDanChangeTemplateVODataCenter : TemplateVODataCenter<LadderDanChangeTemplateVODataCenter, LadderDanChangeTemplateVO>
{
    protected override int GetID(LadderDanChangeTemplateVO templateVO)
    {
        return templateVO.num;
    }
}
