/// <summary>
/// Unlock state of a hero upgrade instruction, as HeroUpgradeInstructionCtrl reads it from info.status.
/// </summary>
public enum HERO_UPGRADE_INSTRUCTION_STATUS
{
    LOCKED = 0,
    UNLOCKING = 1,
    UNLOCKED = 2,
}
