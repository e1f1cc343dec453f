/// <summary>
/// Damage property of an attack or skill effect (SkillEffectTemplateVO.attribute, and the
/// attribute a BuffType.Attack buff names). Physical, Physic and Physs are one value under the
/// names the callers use. Real damage ignores defences and hurt buffs.
/// </summary>
public enum AttackProperty
{
    Physical = 1,
    Physic = Physical,
    Physs = Physical,
    Magic = 2,
    Real = 3,
}
