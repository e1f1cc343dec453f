/// <summary>
/// WaveDialogueTemplateVO table, keyed by wave.
/// </summary>
public class WaveDialogueTemplateVODataCenter : TemplateVODataCenter<WaveDialogueTemplateVODataCenter, WaveDialogueTemplateVO>
{
    protected override int GetID(WaveDialogueTemplateVO templateVO)
    {
        return templateVO.wave;
    }
}
