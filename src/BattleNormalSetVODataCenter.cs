/// <summary>
/// BattleNormalSetVO table, keyed by waveID.
/// </summary>
public class BattleNormalSetVODataCenter : TemplateVODataCenter<BattleNormalSetVODataCenter, BattleNormalSetVO>
{
    protected override int GetID(BattleNormalSetVO templateVO)
    {
        return templateVO.waveID;
    }
}
