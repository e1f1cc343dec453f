/// <summary>
/// EquipMasterTemplateVO table, keyed by ID.
/// </summary>
public class EquipMasterTemplateVODataCenter : TemplateVODataCenter<EquipMasterTemplateVODataCenter, EquipMasterTemplateVO>
{
    protected override int GetID(EquipMasterTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
