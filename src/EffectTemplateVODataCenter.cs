/// <summary>
/// EffectTemplateVO table, keyed by effectID.
/// </summary>
public class EffectTemplateVODataCenter : TemplateVODataCenter<EffectTemplateVODataCenter, EffectTemplateVO>
{
    protected override int GetID(EffectTemplateVO templateVO)
    {
        return templateVO.effectID;
    }
}
