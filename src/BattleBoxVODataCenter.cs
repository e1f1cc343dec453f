/// <summary>
/// BattleBoxVO table, keyed by waveID.
/// </summary>
public class BattleBoxVODataCenter : TemplateVODataCenter<BattleBoxVODataCenter, BattleBoxVO>
{
    protected override int GetID(BattleBoxVO templateVO)
    {
        return templateVO.waveID;
    }
}
