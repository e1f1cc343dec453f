/// <summary>
/// anniversaryRewardTemplateVO table, keyed by ID.
/// </summary>
public class anniversaryRewardTemplateVODataCenter : TemplateVODataCenter<anniversaryRewardTemplateVODataCenter, anniversaryRewardTemplateVO>
{
    protected override int GetID(anniversaryRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
