/// <summary>
/// PlayerRenameTemplateVO table, keyed by num.
/// </summary>
public class PlayerRenameTemplateVODataCenter : TemplateVODataCenter<PlayerRenameTemplateVODataCenter, PlayerRenameTemplateVO>
{
    protected override int GetID(PlayerRenameTemplateVO templateVO)
    {
        return templateVO.num;
    }
}
