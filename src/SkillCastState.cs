/// <summary>
/// Cast states of a skill button as compared with BattleUISkillCtrl.castState; STAET is CAST_STATE_OK (1), the
/// state in which the skill can be started.
/// </summary>
public static class SkillCastState
{
    public const int STAET = 1;
}
