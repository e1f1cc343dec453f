/// <summary>
/// EquipTemplateVO table, keyed by equipID.
/// </summary>
public class EquipTemplateVODataCenter : TemplateVODataCenter<EquipTemplateVODataCenter, EquipTemplateVO>
{
    protected override int GetID(EquipTemplateVO templateVO)
    {
        return templateVO.equipID;
    }
}
