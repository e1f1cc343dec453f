/// <summary>
/// LayerRewardTemplateVO table, keyed by ID.
/// </summary>
public class LayerRewardTemplateVODataCenter : TemplateVODataCenter<LayerRewardTemplateVODataCenter, LayerRewardTemplateVO>
{
    protected override int GetID(LayerRewardTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
