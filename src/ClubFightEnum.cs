/// <summary>
/// Kinds named by ClubWarDataCenter.cs.
/// </summary>
public enum ClubFightEnum
{
    CLUBFIGHT_STATUS_OPEN = 0,
    FIGHT_STATUS_FIGHTTING = 1,
    CLUBFIGHT_STATUS_CLOSE = 2,
}
