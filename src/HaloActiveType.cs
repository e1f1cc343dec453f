/// <summary>
/// Events that wake a halo buff (SkillBuffTemplateVO.auraTrigger; 0 or less: always active).
/// DISAPPEAR_BUFF: buffs were cleared from the holder; the halo then lasts as many triggers as
/// buffs were cleared.
/// </summary>
public enum HaloActiveType
{
    DISAPPEAR_BUFF = 1,
}
