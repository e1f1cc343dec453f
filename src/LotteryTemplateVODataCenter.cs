/// <summary>
/// LotteryTemplateVO table, keyed by ID.
/// </summary>
public class LotteryTemplateVODataCenter : TemplateVODataCenter<LotteryTemplateVODataCenter, LotteryTemplateVO>
{
    protected override int GetID(LotteryTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
