/// <summary>
/// VipPrivilegeTemplateVO table, keyed by ID.
/// </summary>
public class VipPrivilegeTemplateVODataCenter : TemplateVODataCenter<VipPrivilegeTemplateVODataCenter, VipPrivilegeTemplateVO>
{
    protected override int GetID(VipPrivilegeTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
