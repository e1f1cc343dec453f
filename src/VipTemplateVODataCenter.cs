/// <summary>
/// VipTemplateVO table, keyed by vipLv.
/// </summary>
public class VipTemplateVODataCenter : TemplateVODataCenter<VipTemplateVODataCenter, VipTemplateVO>
{
    protected override int GetID(VipTemplateVO templateVO)
    {
        return templateVO.vipLv;
    }
}
