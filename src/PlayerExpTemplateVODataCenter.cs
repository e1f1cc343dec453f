/// <summary>
/// PlayerExpTemplateVO table, keyed by lv.
/// </summary>
public class PlayerExpTemplateVODataCenter : TemplateVODataCenter<PlayerExpTemplateVODataCenter, PlayerExpTemplateVO>
{
    protected override int GetID(PlayerExpTemplateVO templateVO)
    {
        return templateVO.lv;
    }
}
