/// <summary>
/// Occasions on which an actor's passive skills are set up again (the argument of
/// SkillAIBase.InitPassiveSkillData): Rebirth, when a hero comes back to life.
/// </summary>
public static class SkillTriggerOpporTunities
{
    public const int Rebirth = 1;
}
