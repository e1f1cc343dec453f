/// <summary>
/// BattleLevelInfoVO table, keyed by levelID.
/// </summary>
public class BattleLevelInfoVODataCenter : TemplateVODataCenter<BattleLevelInfoVODataCenter, BattleLevelInfoVO>
{
    protected override int GetID(BattleLevelInfoVO templateVO)
    {
        return templateVO.levelID;
    }
}
