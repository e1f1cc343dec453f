/// <summary>
/// MonsterTemplateVO table, keyed by monsterID.
/// </summary>
public class MonsterTemplateVODataCenter : TemplateVODataCenter<MonsterTemplateVODataCenter, MonsterTemplateVO>
{
    protected override int GetID(MonsterTemplateVO templateVO)
    {
        return templateVO.monsterID;
    }
}
