/// <summary>
/// ClubFeeTemplateVO table, keyed by feeID.
/// </summary>
public class ClubFeeTemplateVODataCenter : TemplateVODataCenter<ClubFeeTemplateVODataCenter, ClubFeeTemplateVO>
{
    protected override int GetID(ClubFeeTemplateVO templateVO)
    {
        return templateVO.feeID;
    }
}
