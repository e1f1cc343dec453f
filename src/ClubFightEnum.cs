/// <summary>
/// Kinds named by ClubWarDataCenter.cs.
/// </summary>
public enum ClubFightEnum
{
    CLUBFIGHT_STATUS_OPEN = (int)EmClubWarStatus.Opened,
    FIGHT_STATUS_FIGHTTING = (int)EmClubWarRoundStatus.Fighting,
    /// <summary>
    /// No war state: ClubWarMainPanel shows 1 (no matchup yet), 2 and 3 (finished).
    /// </summary>
    CLUBFIGHT_STATUS_CLOSE = 0,
}
