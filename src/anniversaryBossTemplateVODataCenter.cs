/// <summary>
/// anniversaryBossTemplateVO table, keyed by ID.
/// </summary>
public class anniversaryBossTemplateVODataCenter : TemplateVODataCenter<anniversaryBossTemplateVODataCenter, anniversaryBossTemplateVO>
{
    protected override int GetID(anniversaryBossTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
