/// <summary>
/// Who receives damage a transform buff redirects (SkillBuffTemplateVO.auraTarget, read by
/// BuffManager.ModifyHurtToOther): the buff's holder, the attacker, or the holder's friends or
/// enemies within the buff's aura radius.
/// </summary>
public enum ConditionTagetType
{
    Self = 1,
    Target = 2,
    EnemyNPC = 3,
    FriendNPC = 4,
}
